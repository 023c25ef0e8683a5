/*
 * Holds one named location inside one stock place. The stock place and the location text together
 * form its key.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Cadastro_Locacao
	{
		#region Propriedades

		public virtual String Locacao { get; set; }
		public virtual QUAVOVEX_Local_Estoque Local_Estoque { get; set; }

		#endregion

		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Needs Local_Estoque, its Empresa and Locacao to be set, or a NullReferenceException
			// is thrown.
			return (Local_Estoque.Empresa.Codigo.GetHashCode() ^ Local_Estoque.Codigo.GetHashCode() ^ Locacao.GetHashCode());
		}
		#endregion
	}
}
