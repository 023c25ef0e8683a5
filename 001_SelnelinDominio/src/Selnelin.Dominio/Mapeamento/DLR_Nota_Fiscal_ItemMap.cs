/*
 * Maps note items to ger_nfei, keyed by note (nf_lanc), product (pd_cd) and pc_nr.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Nota_Fiscal_ItemMap : ClassMap<DLR_Nota_Fiscal_Item>
    {
        public DLR_Nota_Fiscal_ItemMap()
        {
            Table("ger_nfei");
            // Because pc_nr is part of the key, one note may list the same product once per pc_nr
            // value.
            CompositeId()
                .KeyReference(x => x.Nota_Fiscal, new[] { "nf_lanc" })
                .KeyReference(x => x.Produto, new[] { "pd_cd" })
                .KeyProperty(x => x.Numero_Pedido_Compra, "pc_nr");

            Map(x => x.Quantidade,"nf_qt");
        }
    }
}
