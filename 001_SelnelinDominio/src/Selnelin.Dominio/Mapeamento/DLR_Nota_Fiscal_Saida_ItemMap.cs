/*
 * Maps outgoing note items to ger_nfsi, one row per note and product.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Nota_Fiscal_Saida_ItemMap : ClassMap<DLR_Nota_Fiscal_Saida_Item>
    {
        public DLR_Nota_Fiscal_Saida_ItemMap()
        {
            Table("ger_nfsi");
            // Note columns follow the serie-then-number order of the ger_nfs key; pd_cd links the
            // product.
            CompositeId().KeyReference(x => x.Nota_Fiscal_Saida, new[] { "nf_serie", "nf_nr" }).KeyReference(x => x.Produto, new[] { "pd_cd" });
            Map(x => x.Quantidade, "nf_qt");
        }
    }
}
