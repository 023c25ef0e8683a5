/*
 * Stock quantity held for one product-supplier pair at one registered location, with an optional
 * time of last change. The key spans both references.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Locacao
	{
		#region Propriedades
		public virtual QUAVOVEX_Cadastro_Locacao Cadastro_Locacao { get; set;}
		public virtual QUAVOVEX_Produto_Fornecedor Produto_Fornecedor { get; set; }
		public virtual DateTime? Data_Hora_Alteracao { get; set; }
		public virtual Decimal Quantidade_Estoque { get; set; }
		#endregion
		#region Sobreescrita de metodos padrao

		/// <summary>
		/// Falls back to object reference equality, so only the very same instance compares equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return (Cadastro_Locacao.Local_Estoque.Empresa.Codigo.GetHashCode() ^ Cadastro_Locacao.Local_Estoque.Codigo.GetHashCode() 
				^ Cadastro_Locacao.Locacao.GetHashCode() ^ Produto_Fornecedor.Produto.Codigo.GetHashCode() ^ Produto_Fornecedor.Codigo.GetHashCode());
		}
		#endregion
	}
}
