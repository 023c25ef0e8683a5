/*
 * Maps product-supplier pairs to itens_fornecedor, keyed by cod_item referencing a product and
 * cod_fornecedor as text, with no other columns.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Produto_FornecedorMap : ClassMap<QUAVOVEX_Produto_Fornecedor>
	{
		#region Construtores
		public QUAVOVEX_Produto_FornecedorMap()
		{
			Table("itens_fornecedor");
			CompositeId()
				.KeyReference(x => x.Produto, "cod_item")
				.KeyProperty(x => x.Codigo, "cod_fornecedor");
		}
		#endregion
	}
}
