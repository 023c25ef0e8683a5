/*
 * Maps stock quantities to the locacao table with a five-column composite key.
 */
using FluentNHibernate.Mapping;
using QUAVOVEX.Dominio.Entidade;

namespace QUAVOVEX.Dominio.Mapeamento
{
	public class QUAVOVEX_LocacaoMap : ClassMap<QUAVOVEX_Locacao>
	{
		#region Construtores

		public QUAVOVEX_LocacaoMap()
		{
			Table("locacao");
			// The three location columns follow the key order of Cadastro_LocacaoMap, and the last
			// two follow the key order of Produto_FornecedorMap.
			CompositeId()
				.KeyReference(x => x.Cadastro_Locacao, "cod_empresa", "cod_local_estoque", "locacao")
				.KeyReference(x => x.Produto_Fornecedor, "cod_item", "cod_fornecedor");
			Map(x => x.Quantidade_Estoque).Column("qtde_estoque");
			Map(x => x.Data_Hora_Alteracao).Column("moder_dt_alt_loc");
		}
		#endregion
	}
}
