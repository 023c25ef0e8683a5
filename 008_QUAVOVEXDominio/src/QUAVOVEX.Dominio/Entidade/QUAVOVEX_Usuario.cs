/*
 * User identified by its Nome string, with a full name alongside.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Usuario
	{
		#region Propriedades

		public virtual String Nome { get; set; }
		public virtual String Nome_Completo { get; set; }
		#endregion
	}
}
