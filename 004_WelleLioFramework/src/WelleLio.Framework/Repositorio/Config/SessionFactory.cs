/*
 * Pairs a connection name with its built session factory for caching.
 */
using NHibernate;

namespace WelleLio.Framework.Repositorio.Config
{
    public class SessionFactory
    {
        public string NomeConexao { get; set; }
        public ISessionFactory ISessionFactory { get; set; }
    }
}
