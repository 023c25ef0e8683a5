/*
 * Maps QUAVOVEX_Nota_Fiscal_Saida_Item to the vendas_itens table, with Quantidade stored in qtde.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Nota_Fiscal_Saida_ItemMap : ClassMap<QUAVOVEX_Nota_Fiscal_Saida_Item>
	{
		#region Construtores
		public QUAVOVEX_Nota_Fiscal_Saida_ItemMap()
		{
			Table("vendas_itens");
			// The composite key joins the invoice key columns to the product-supplier key columns.
			CompositeId()
				.KeyReference(x => x.Nota_Fiscal_Saida, "cod_empresa", "controle", "serie")
				.KeyReference(x => x.Produto_Fornecedor, "cod_item", "cod_fornecedor");
			Map(x => x.Quantidade).Column("qtde");
		}
		#endregion
	}
}
