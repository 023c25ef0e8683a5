/*
 * Maps stock places to local_estoque. The key is cod_empresa, referencing a company, plus
 * cod_local_estoque, and Principal is a plain column.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Local_EstoqueMap : ClassMap<QUAVOVEX_Local_Estoque>
	{
		#region Construtores
		public QUAVOVEX_Local_EstoqueMap()
		{
			Table("local_estoque");
			CompositeId()
				.KeyReference(x => x.Empresa, "cod_empresa")
				.KeyProperty(x => x.Codigo, "cod_local_estoque");
			Map(x => x.Principal).Column("principal");
		}
		#endregion
	}
}
