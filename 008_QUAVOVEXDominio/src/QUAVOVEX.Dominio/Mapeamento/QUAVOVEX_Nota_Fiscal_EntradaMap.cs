/*
 * Maps incoming invoice headers to compra_interface_capa, keyed by numero_nota and serie_nota. The
 * remaining fields are plain columns.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_Nota_Fiscal_EntradaMap : ClassMap<QUAVOVEX_Nota_Fiscal_Entrada>
	{
		#region Construtores
		public QUAVOVEX_Nota_Fiscal_EntradaMap()
		{
			Table("compra_interface_capa");
			// The key order is numero_nota then serie_nota, and the item mapping references the
			// header with its columns in that same order.
			CompositeId()
				.KeyProperty(x => x.Numero_Nota, "numero_nota")
				.KeyProperty(x => x.Serie, "serie_nota");
			Map(x => x.Codigo_Cliente).Column("cod_cliente");
			Map(x => x.Cnpj_Destinatario).Column("dest_cnpj");
			Map(x => x.Chave_Acesso).Column("nfe_chave");
			Map(x => x.Data_Hora_Emissao).Column("data_emissao");
			Map(x => x.Data_Hora_Registro).Column("data_registro");
		}
		#endregion
	}
}
