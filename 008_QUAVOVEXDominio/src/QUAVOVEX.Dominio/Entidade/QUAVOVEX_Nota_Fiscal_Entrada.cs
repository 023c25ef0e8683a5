/*
 * Header of an incoming invoice keyed by number and series. It holds a client code, a destination
 * Cnpj, an access key, and issue and registration times.
 */
using System;

namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Nota_Fiscal_Entrada
	{
		#region Propriedades
		public virtual Int32 Numero_Nota { get; set; }
		public virtual String Serie { get; set; }
		public virtual Int64 Codigo_Cliente { get; set; }
		public virtual Int64 Cnpj_Destinatario { get; set; }
		public virtual DateTime Data_Hora_Emissao { get; set; }
		public virtual String Chave_Acesso { get; set; }
		public virtual DateTime Data_Hora_Registro { get; set; }
		#endregion 

		#region Sobreescrita de metodos padrao
		
		public override bool Equals(object obj)
		{
 			return base.Equals(obj); 
		}
		public override int GetHashCode()
		{
			// Only the two key fields feed the hash. A null Serie throws, and changing the other
			// fields leaves the hash unchanged.
			return Numero_Nota.GetHashCode() ^ Serie.GetHashCode();
 		}
		#endregion
	}
}
