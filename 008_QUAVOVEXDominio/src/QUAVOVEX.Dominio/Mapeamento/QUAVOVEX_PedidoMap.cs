/*
 * Maps orders to orc_mapa, keyed by company and cod_orc_mapa.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_PedidoMap : ClassMap<QUAVOVEX_Pedido>
	{
		#region Construtores
		public QUAVOVEX_PedidoMap()
		{
			Table("orc_mapa");
			CompositeId()
				.KeyReference(x => x.Empresa, "cod_empresa")
				.KeyProperty(x => x.Codigo, "cod_orc_mapa");
			// The seller is a many-to-one through the nome column, which resolves against the nome
			// identifier in the user mapping.
			References(x => x.Usuario_Vendedor, "nome");
			Map(x => x.Data_Hora_Emissao).Column("emissao_data");
			Map(x => x.Data_Liberacao).Column("moder_dt_lib");
			Map(x => x.Status).Column("cod_status");
			Map(x => x.Tipo).Column("tipo");
		}
		#endregion
	}
}
