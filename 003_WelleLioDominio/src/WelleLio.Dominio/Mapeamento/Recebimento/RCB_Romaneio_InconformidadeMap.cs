/*
 * Links a general inconformidade to a romaneio in romaneio_inconformidade, one row per pairing,
 * with both references required.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Recebimento
{
    public class RCB_Romaneio_InconformidadeMap : ClassMap<Entidades.Recebimento.RCB_Romaneio_Inconformidade>
    {
        public RCB_Romaneio_InconformidadeMap()
        {
            Table("romaneio_inconformidade");
            Id(x => x.Id_Romaneio_Inconformidade, "id_romaneio_inconformidade").GeneratedBy.Native();
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();
            // The Romaneio property is stored in the id_romaneio_carga column, the same key name
            // that the other romaneio maps use.
            References(x => x.Romaneio, "id_romaneio_carga").Not.Nullable();
        }
    }
}
