/*
 * One numbered line of an incoming invoice, pointing at its header and carrying a product code
 * string and a quantity.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Nota_Fiscal_Entrada_Item
	{
		#region Propriedades
		public virtual QUAVOVEX_Nota_Fiscal_Entrada Nota_Fiscal { get; set; }
		public virtual Int32 Sequencia { get; set; }
		public virtual String Codigo_Produto{ get; set; }
		public virtual Decimal Quantidade { get; set; }
		#endregion

		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// Reaches through Nota_Fiscal, so the header must be attached before the item is
			// hashed.
			return Nota_Fiscal.Numero_Nota.GetHashCode() ^ Nota_Fiscal.Serie.GetHashCode() ^ Sequencia.GetHashCode();
		}
		#endregion
	}
}
