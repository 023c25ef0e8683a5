/*
 * One numbered line of an order, naming a product-supplier pair and a quantity. The order plus the
 * sequence form the key.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Pedido_Item
	{
		#region Propriedades
		public virtual QUAVOVEX_Pedido Pedido { get; set; }
		public virtual QUAVOVEX_Produto_Fornecedor Produto_Fonecedor { get; set; }
		public virtual Decimal Quantidade { get; set; }
		public virtual Int32 Sequencia { get; set; }
		#endregion
		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Example: company 3 and sequence 3 XOR to zero, so the hash then equals the hash of
			// the order code alone.
			return Pedido.Empresa.Codigo.GetHashCode() ^ Pedido.Codigo.GetHashCode() ^ Sequencia.GetHashCode();
		}
		#endregion
	}
}
