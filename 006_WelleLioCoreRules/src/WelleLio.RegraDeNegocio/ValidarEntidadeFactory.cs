using WelleLio.Dominio;
using WelleLio.RegraDeNegocio.Regras;

namespace WelleLio.RegraDeNegocio
{
    public class ValidarEntidadeFactory<T> where T: IEntidade
    {
        /// <summary>
		/// Método estático responsável por criar uma instância da ValidarEntidade e chamar o método Validar.
		/// </summary>
		/// <param name="entidade">IEntidade. Entidade onde será validada suas dependencias e regras de negocio.</param>
		public static void Validar(IEntidade entidade, TipoDeValidacao tipoDeValidacao)
		{
			// Each call builds its own validator with its own factory, so no state is shared
			// between calls.
			ValidarEntidade<T> validarEntidade = new ValidarEntidade<T>();
			validarEntidade.Validar(entidade, tipoDeValidacao);
        }
    }
}
