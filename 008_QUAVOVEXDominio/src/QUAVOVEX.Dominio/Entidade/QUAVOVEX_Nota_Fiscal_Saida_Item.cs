/*
 * Quantity of one product-supplier pair on one outgoing invoice. The hash combines the invoice key
 * with the product-supplier key.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Nota_Fiscal_Saida_Item
	{
		#region Propriedades
		public virtual QUAVOVEX_Nota_Fiscal_Saida Nota_Fiscal_Saida { get; set; }
		public virtual QUAVOVEX_Produto_Fornecedor Produto_Fornecedor { get; set; }
		public virtual Decimal Quantidade { get; set; }
		#endregion

		#region Sobreescrita de metodos padrao
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// Walks Nota_Fiscal_Saida, Empresa, Produto_Fornecedor and Produto, so all four must
			// be non-null, as must Serie and both Codigo strings.
			return Nota_Fiscal_Saida.Empresa.Codigo.GetHashCode() ^ Nota_Fiscal_Saida.Controle.GetHashCode() ^ Nota_Fiscal_Saida.Serie.GetHashCode() ^
				Produto_Fornecedor.Produto.Codigo.GetHashCode() ^ Produto_Fornecedor.Codigo.GetHashCode();
		}
		#endregion
	}
}
