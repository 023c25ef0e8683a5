/*
 * Maps products to the itens table with cod_item as the single identifier, and description, type
 * and unit as plain columns.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_ProdutoMap : ClassMap<QUAVOVEX_Produto>
	{
		#region Construtores
		public QUAVOVEX_ProdutoMap()
		{
			Table("itens");
			Id(x => x.Codigo).Column("cod_item");
			Map(x => x.Descricao).Column("descricao");
			Map(x => x.Tipo).Column("tipo_item");
			Map(x => x.Unidade).Column("unidade");
			
		}
		#endregion
	}
}
