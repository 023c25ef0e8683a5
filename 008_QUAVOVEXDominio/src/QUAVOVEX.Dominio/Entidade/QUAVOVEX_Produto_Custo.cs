/*
 * Per-company dates for a product-supplier pair: the inclusion time, plus optional last update,
 * last purchase and last sale. The nullable dates may be absent.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Produto_Custo
	{
		#region Propriedades
		public virtual QUAVOVEX_Empresa Empresa { get; set; }
		public virtual QUAVOVEX_Produto_Fornecedor Produto_Fornecedor { get; set; }
		public virtual DateTime Data_Hora_Inclusao { get; set; }
		public virtual DateTime? Data_Hora_Atualizacao { get; set; }
		public virtual DateTime? Data_Ultima_Compra { get; set; }
		public virtual DateTime? Data_Ultima_Venda { get; set; }
		#endregion
		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Reaches Produto_Fornecedor.Produto, so the product must be set. None of the dates
			// play any part in the hash.
			return (Empresa.Codigo.GetHashCode() ^ Produto_Fornecedor.Produto.Codigo.GetHashCode() ^ Produto_Fornecedor.Codigo.GetHashCode());
		}
		#endregion
	}
}
