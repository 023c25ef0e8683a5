/*
 * Maps users to empresas_usuarios with the nome column as identifier, so other mappings join to
 * users by name.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_UsuarioMap : ClassMap<QUAVOVEX_Usuario>
	{
		#region Construtores
		public QUAVOVEX_UsuarioMap()
		{
			Table("empresas_usuarios");
			Id(x => x.Nome).Column("nome");
			Map(x => x.Nome_Completo).Column("nome_completo");
		}
		#endregion
	}
}
