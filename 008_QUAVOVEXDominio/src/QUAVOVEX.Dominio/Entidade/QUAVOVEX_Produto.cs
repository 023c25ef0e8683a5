/*
 * Product record with a code string as identity, plus description, type and unit text.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Produto
	{
		#region Propriedades
		public virtual String Codigo { get; set; }
		public virtual String Descricao { get; set; }
		public virtual String Tipo { get; set; }
		public virtual String Unidade { get; set; }
		#endregion
	}
}
