/*
 * Maps received quantities to ger_nfec, one row per nf_lanc and pd_cd pair.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Nota_Fiscal_Item_RecebimentoMap : ClassMap<DLR_Nota_Fiscal_Item_Recebimento>
    {
        public DLR_Nota_Fiscal_Item_RecebimentoMap()
        {
            Table("ger_nfec");
            // Key parts are plain values, not references, so loading a row fetches no note or
            // product entity.
            CompositeId()
                .KeyProperty(x => x.NF_Lancamento, "nf_lanc")
                .KeyProperty(x => x.Codigo_Produto, "pd_cd");

            Map(x => x.Quantidade_Recebida, "nf_qtrecebida");
        }
    }
}
