/*
 * Maps the location entity to cadastro_locacao. The key is the stock place's two columns plus the
 * locacao column.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Cadastro_LocacaoMap : ClassMap<QUAVOVEX_Cadastro_Locacao>
	{
		#region Construtores
		public QUAVOVEX_Cadastro_LocacaoMap()
		{
			Table("cadastro_locacao");
			CompositeId()
				.KeyReference(x => x.Local_Estoque, "cod_empresa", "cod_local_estoque")
				.KeyProperty(x => x.Locacao, "locacao");
		}
		#endregion
	}
}
