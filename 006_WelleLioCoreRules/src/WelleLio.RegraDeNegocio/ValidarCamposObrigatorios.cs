/*
 * Returns the inconformity list it is given unchanged; it adds no entries for any entity.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using System.Collections.Generic;

namespace WelleLio.RegraDeNegocio
{
    public class ValidarCamposObrigatorios<T> where T: IEntidade
    {
        public IList<RegraInvalida> Validar(IEntidade entidade, IList<RegraInvalida> inconformidades)
        {
            return inconformidades;
        }
    }
}
