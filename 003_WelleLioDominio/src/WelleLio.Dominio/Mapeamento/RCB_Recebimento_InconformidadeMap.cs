/*
 * Maps a receipt's nonconformities to the recebimento_inconformidade table with FluentNHibernate.
 * The general nonconformity and the receipt are required.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class RCB_Recebimento_InconformidadeMap : ClassMap<RCB_Recebimento_Inconformidade>
    {

        public RCB_Recebimento_InconformidadeMap()
        {
            Table("recebimento_inconformidade");
            Id(x => x.Id_Recebimento_Inconformidade, "id_recebimento_inconformidade").GeneratedBy.Native();
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();
            References(x => x.Recebimento, "id_recebimento").Not.Nullable();
            // The batch reference has no Not.Nullable, so a nonconformity can apply to the whole
            // receipt without naming a batch.
            References(x => x.Recebimento_Lote, "id_recebimento_lote");

        }

    }
}
