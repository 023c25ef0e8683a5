/*
 * Sales order keyed by company and an order code string. It names its seller and holds issue and
 * release times, a type and a status.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Pedido
	{
		#region Propriedades
		public virtual String Codigo { get; set; }
		public virtual QUAVOVEX_Usuario Usuario_Vendedor { get; set; }
		public virtual QUAVOVEX_Empresa Empresa { get; set; }
		public virtual DateTime Data_Hora_Emissao { get; set; }
		public virtual DateTime Data_Liberacao { get; set; }
		public virtual String Tipo { get; set; }
		public virtual Int16 Status { get; set; }
		#endregion

		#region Sobreescrita de metodos padrao

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// The hash depends only on the key, so changes to Status or Tipo leave it unchanged.
			return Empresa.Codigo.GetHashCode() ^ Codigo.GetHashCode();
		}
		#endregion
	}
}
