/*
 * Request for a quantity of one product-supplier pair within a company. It carries a Numero_Os
 * number, a request time and a Usuario_Vendedor user.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Requisicao
	{
		#region Propriedades
		public virtual QUAVOVEX_Empresa Empresa { get; set; }
		public virtual Int32 Numero_Os { get; set; }
		public virtual Int32 Requisicao { get; set; }
		public virtual QUAVOVEX_Produto_Fornecedor Produto_Fornecedor { get; set; }
		public virtual DateTime Data_Hora_Requisicao { get; set; }
		public virtual Decimal Quantidade { get; set; }
		public virtual QUAVOVEX_Usuario Usuario_Vendedor { get; set; }

		#endregion

		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Numero_Os is left out because it is outside the key, which is company,
			// product-supplier pair and Requisicao.
			return (Empresa.Codigo.GetHashCode() ^ Produto_Fornecedor.Produto.Codigo.GetHashCode() ^ Produto_Fornecedor.Codigo.GetHashCode() ^ Requisicao.GetHashCode());
		}
		#endregion
	}
}
