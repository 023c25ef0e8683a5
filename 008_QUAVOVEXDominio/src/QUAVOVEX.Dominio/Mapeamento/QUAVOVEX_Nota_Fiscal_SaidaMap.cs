/*
 * Maps outgoing invoices to vendas with a key of company, controle and serie. The seller is a
 * many-to-one read from the vendedor column.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Nota_Fiscal_SaidaMap : ClassMap<QUAVOVEX_Nota_Fiscal_Saida>
	{
		#region Construtores
		public QUAVOVEX_Nota_Fiscal_SaidaMap()
		{
			Table("vendas");
			CompositeId()
				.KeyReference(x => x.Empresa, "cod_empresa")
				.KeyProperty(x => x.Controle, "controle")
				.KeyProperty(x => x.Serie, "serie");
			References(x => x.Vendedor, "vendedor");
			Map(x => x.Data_Hora_Emissao).Column("emissao");
			// The order code is kept as a bare string, not as a reference to the order entity.
			Map(x => x.Codigo_Pedido).Column("cod_orc_mapa");
			Map(x => x.Operacao).Column("cod_operacao");
			Map(x => x.Status).Column("status");
		}
		#endregion
	}
}
