/*
 * Company record with an integer code as identity, a name and a 64-bit number.
 */
namespace QUAVOVEX.Dominio.Entidade
{
	public class QUAVOVEX_Empresa
	{
		#region Propriedades
		public virtual int Codigo { get; set; }
		public virtual string Nome { get; set; }
		public virtual long Cnpj { get; set; }
		#endregion
	}
}
