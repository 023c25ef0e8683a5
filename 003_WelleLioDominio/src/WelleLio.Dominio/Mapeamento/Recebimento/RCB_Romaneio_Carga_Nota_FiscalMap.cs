/*
 * Maps the join table romaneio_carga_nota_fiscal, one row per romaneio and nota fiscal pair, which
 * forms a many-to-many link through two required foreign keys plus its own generated key.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Recebimento
{
    public class RCB_Romaneio_Carga_Nota_FiscalMap : ClassMap<RCB_Romaneio_Carga_Nota_Fiscal>
    {
        public RCB_Romaneio_Carga_Nota_FiscalMap()
        {
            Table("romaneio_carga_nota_fiscal");
            Id(x => x.Id_Romaneio_Carga_Nota_Fiscal, "id_romaneio_carga_nota_fiscal").GeneratedBy.Native();
            References(x => x.Romaneio_Carga, "id_romaneio_carga").Not.Nullable();
            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
        }
    }
}
