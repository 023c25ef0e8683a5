/*
 * Maps each nota fiscal item to the nota_fiscal_item table and ties it to its nota fiscal and its
 * product through two required foreign keys.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class FIS_Nota_Fiscal_ItemMap : ClassMap<FIS_Nota_Fiscal_Item>
    {
        public FIS_Nota_Fiscal_ItemMap()
        {
            Table("nota_fiscal_item");
            // Native lets the database dialect choose identity or sequence, so the key is known
            // only after the insert.
            Id(x => x.Id_Nota_Fiscal_Item, "id_nota_fiscal_item").GeneratedBy.Native();
            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
        }
    }
}
