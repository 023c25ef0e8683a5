/*
 * Maps companies to the empresas table with cod_empresa as the single identifier. Cnpj is read
 * from the cod_cliente column.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_EmpresaMap : ClassMap<QUAVOVEX_Empresa>
	{
		#region Construtores

		public QUAVOVEX_EmpresaMap()
		{
			Table("empresas");
			Id(x => x.Codigo).Column("cod_empresa");
			Map(x => x.Nome).Column("nome");
			Map(x => x.Cnpj).Column("cod_cliente");
		}
		#endregion
	}
}
