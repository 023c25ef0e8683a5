/*
 * Maps incoming invoice lines to compra_interface_itens. The key is the header reference plus
 * sequencia, and cod_item stays a plain string rather than a product reference.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Nota_Fiscal_Entrada_ItemMap: ClassMap<QUAVOVEX_Nota_Fiscal_Entrada_Item>
	{
		#region Construtores

		public QUAVOVEX_Nota_Fiscal_Entrada_ItemMap()
		{
			Table("compra_interface_itens");
			CompositeId()
				.KeyReference(x => x.Nota_Fiscal, "numero_nota", "serie_nota")
				.KeyProperty(x => x.Sequencia, "sequencia");
			Map(x => x.Codigo_Produto).Column("cod_item");
			Map(x => x.Quantidade).Column("qtde");
		}
		#endregion
	}
}
