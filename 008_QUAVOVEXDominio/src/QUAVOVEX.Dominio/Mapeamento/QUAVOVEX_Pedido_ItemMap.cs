/*
 * Maps order lines to orc_mapa_itens, keyed by the order's two columns plus sequencia.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Pedido_ItemMap : ClassMap<QUAVOVEX_Pedido_Item>
	{
		#region Construtores
		public QUAVOVEX_Pedido_ItemMap()
		{
			Table("orc_mapa_itens");
			CompositeId()
				.KeyReference(x => x.Pedido, "cod_empresa", "cod_orc_mapa")
				.KeyProperty(x => x.Sequencia, "sequencia");
			// The product-supplier pair is a plain many-to-one here, not part of the key.
			References(x => x.Produto_Fonecedor).Columns("cod_item", "cod_fornecedor");
			Map(x => x.Quantidade).Column("qtde");
		}
		#endregion
	}
}
