/*
 * Maps cost dates to itens_custos, keyed by company plus the product-supplier pair.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Produto_CustoMap : ClassMap<QUAVOVEX_Produto_Custo>
	{
		#region Construtores
		
		public QUAVOVEX_Produto_CustoMap()
		{
			Table("itens_custos");
			// The key columns run cod_empresa, cod_item, cod_fornecedor, and the last pair must
			// match the key order of Produto_FornecedorMap.
			CompositeId()
				.KeyReference(x => x.Empresa, "cod_empresa")
				.KeyReference(x => x.Produto_Fornecedor, "cod_item", "cod_fornecedor");
			Map(x => x.Data_Hora_Atualizacao).Column("ultima_atualizacao");
			Map(x => x.Data_Hora_Inclusao).Column("data_inclusao");
			Map(x => x.Data_Ultima_Compra).Column("ultima_compra");
			Map(x => x.Data_Ultima_Venda).Column("ultima_venda");
		}
		#endregion
	}
}
