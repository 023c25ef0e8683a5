using System;

namespace QUAVOVEX.Dominio.Entidade
{
	/// <summary>
	/// Outgoing invoice keyed by company, control number and series. It is linked to a seller user
	/// and carries an order code, an operation number and a status number.
	/// </summary>
	public class QUAVOVEX_Nota_Fiscal_Saida
	{
		#region Propriedades
		public virtual QUAVOVEX_Empresa Empresa { get; set; }
		public virtual Int32 Controle { get; set; }
		public virtual String Serie { get; set; }
		public virtual DateTime Data_Hora_Emissao { get; set; }
		public virtual String Codigo_Pedido { get; set; }
		public virtual Int16 Operacao { get; set; }
		public virtual QUAVOVEX_Usuario Vendedor { get; set; }
		public virtual Int16 Status { get; set; }
		#endregion

		#region Sobreescrita de metodos padrao
		
		public override bool Equals(object obj)
		{
 			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// Int32 hashes are their own values, so company 7 and control 7 XOR to zero, leaving
			// only the series hash.
			return Empresa.Codigo.GetHashCode() ^ Controle.GetHashCode() ^ Serie.GetHashCode();
 		}
		#endregion
	}
}
