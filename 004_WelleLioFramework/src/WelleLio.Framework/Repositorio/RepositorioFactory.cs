/*
 * Creates a new RepositorioNHibernate for entity type T on each call, returned either as the
 * IRepositorio interface or as the concrete class.
 */
using WelleLio.Dominio;

namespace WelleLio.Framework.Repositorio
{
    public static class RepositorioFactory<T> where T : class, IEntidade
    {
        public static IRepositorio<T> CriarRepositorio()
        {
            return new RepositorioNHibernate<T>();
        }

        public static RepositorioNHibernate<T> CriarRepositorioNHibernate()
        {
            return new RepositorioNHibernate<T>();
        }
    }
}
