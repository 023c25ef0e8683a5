/*
 * Links a product to a supplier code string. This pair is the key reused by the stock, order line,
 * invoice line, cost and request entities.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Produto_Fornecedor
	{
		#region Propriedades
		#region Propriedades
		public virtual QUAVOVEX_Produto Produto { get; set; }
		public virtual String Codigo { get; set; }
		#endregion
		#endregion

		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return (Produto.Codigo.GetHashCode() ^ Codigo.GetHashCode());
		}
		#endregion
	}
}
