/*
 * Maps requests to os_requisicoes with a four-column key made of company, product-supplier pair
 * and requisicao.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_RequisicaoMap : ClassMap<QUAVOVEX_Requisicao>
	{
		#region Construtores
		public QUAVOVEX_RequisicaoMap()
		{
			Table("os_requisicoes");
			CompositeId()
				.KeyReference(x => x.Empresa, "cod_empresa")
				.KeyReference(x => x.Produto_Fornecedor, "cod_item", "cod_fornecedor")
				.KeyProperty(x => x.Requisicao, "requisicao");
			// The user is joined through the nome column, while numero_os, data and quantidade are
			// plain columns outside the key.
			References(x => x.Usuario_Vendedor, "nome");
			Map(x => x.Numero_Os).Column("numero_os");
			Map(x => x.Data_Hora_Requisicao).Column("data");
			Map(x => x.Quantidade).Column("quantidade");
		}
		#endregion
	}
}
