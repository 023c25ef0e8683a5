/*
 * Stock place belonging to a company, identified by the company plus its own code string, with a
 * Principal string alongside.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Local_Estoque
	{
		#region Propriedades
		
		public virtual String Codigo { get; set; }
		public virtual QUAVOVEX_Empresa Empresa { get; set; }
		public virtual String Principal { get; set; }
		#endregion
		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Throws a NullReferenceException if Empresa or Codigo is null.
			return (Empresa.Codigo.GetHashCode() ^ Codigo.GetHashCode());
		}
		#endregion
	}
}
