/*
 * Runs an entity through validation and throws when anything is wrong. Validar collects
 * RegraInvalida entries from the mandatory-field check and from the rule class the factory picks.
 * GerarException then throws RegraDeNegocioException if the list is not empty.
 * ValidarEntidadeFactory wraps this in one static call.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.RegraDeNegocio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.RegraDeNegocio
{
    public class ValidarEntidade<T> where T: IEntidade
    {
        public ValidarCamposObrigatorios<T> _validarCamposObrigatorios;
        protected RegraDeNegocioFactory _regraDeNegocioFactory;

        public ValidarEntidade()
        {
            _regraDeNegocioFactory = new RegraDeNegocioFactory();
            _validarCamposObrigatorios = new ValidarCamposObrigatorios<T>();
        }
        
		public void Validar(IEntidade entidade, TipoDeValidacao tipoDeValidacao)
        {
            IList<RegraInvalida> inconformidades = new List<RegraInvalida>();

            if (_validarCamposObrigatorios != null)
            {
                inconformidades = _validarCamposObrigatorios.Validar(entidade, inconformidades);
            }

            if (_regraDeNegocioFactory != null)
            {
                // Picks the rule by the entity's runtime type, so entidade must not be null. The
                // rules shown append to and return this same list, so earlier entries are kept.
                var regra = _regraDeNegocioFactory.CriarRegra(entidade.GetType(), entidade, tipoDeValidacao, inconformidades);

                if (regra != null)
                {
                    inconformidades = regra.Validar();
                }
            }

            GerarException(inconformidades);
        }

		/// <summary>
		/// Responsável por gerar a RegraDeNegocioException de acordo com as inconformidades preenchidas.
		/// </summary>
		/// <param name="inconformidades">Lista de RegraInvalida que representa as inconformidades</param>
		public static void GerarException(IList<RegraInvalida> inconformidades)
        {
            // An empty list returns quietly; otherwise the exception holds this same list object.
            if (inconformidades.Count() == 0)
            {
                return;
            }

            throw new RegraDeNegocioException(inconformidades);
        }
    }
}
