using System;
using NHibernate;
using NHibernate.Context;
using WelleLio.Dominio;
using System.Linq.Expressions;
using System.Linq;
using WelleLio.Framework.Util;

namespace WelleLio.Framework.Repositorio
{
    /// <summary>
    /// Base for repositories. Holds the lazily fetched factory and the current-session handling
    /// shared by subclasses, which read RepositorioSession on each operation instead of keeping a
    /// session.
    /// </summary>
    public abstract class Repositorio<T> : IRepositorio<T> where T : IEntidade
    {
        private ISessionFactory _sessionFactory;
        private ISession _session;

        #region Metodos A Serem Implementados

        /// <summary>
        /// Atualiza as chamadas para o banco de dados, ou seja, caso
        /// o sistema utilize Cache, os dados serão consultados novamente,
        /// serão atualizados no cache e retornará para o cliente.
        /// 
        /// Caso queira utilizar a quantidade de memória existente para menos
        /// clientes utilizar este método para finalizar o cache.
        /// 
        /// Este comando garante integridade de dados, evitando duplicidades.
        /// Consome mais memória.
        /// </summary>
        public abstract void NovaSessao();

        /// <summary>
        /// Limpa o cache do repositório.
        /// </summary>
        public abstract void Flush();

        /// <summary>
        /// Salvar ou atualizar conforme a existência do objeto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Objeto depois de gravar</returns>
        public abstract T Salva(T entity);
        /// <summary>
        /// Salvar ou atualizar conforme a existência do objeto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Objeto depois de gravar</returns>
        public abstract T2 Salva<T2>(T2 entity);

        /// <summary>
        /// Este method aliviará a memória do sistema, porém poderá
        /// gerar dados duplicados como por exemplo se houver
        /// um: new cidade {nome = "asd"}; porém existe então
        /// será criada uma nova e será duplicado, porque ela está
        /// destacada/disconnected do cache/dos dados já existentes
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public abstract T SalvaSemCache(T entity);

        /// <summary>
        /// Insere um novo registro no banco de dados
        /// - Utilizado para grandede quantidade de inserção
        /// - Desconecta com a cache
        /// - Não valida regras no aspnet como datatype nonull
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public abstract T Inserir(T entity);

        /// <summary>
        /// Exclui regsitro informado
        /// </summary>
        /// <param name="entity"></param>
        public abstract void Exclui(T entity);
        /// <summary>
        /// Exclui regsitro informado
        /// </summary>
        /// <param name="entity"></param>
        public abstract void Exclui<T2>(T2 entity);

        /// <summary>
        /// Atualiza um registro existente
        /// </summary>
        /// <param name="entity"></param>
        public abstract void Atualizar(T entity);
        /// <summary>
        /// Atualiza um registro existente
        /// </summary>
        /// <param name="entity"></param>
        public abstract void Atualizar<T2>(T2 entity);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(string id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(string id);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(int id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(int id);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(short id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(short id);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(decimal id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(decimal id);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(DateTime id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(DateTime id);

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T Retorna(Guid id);
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract T2 Retorna<T2>(Guid id);

        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T> RetornaTodos();
        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T2> RetornaTodos<T2>();

        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor);
        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T2> RetornaTodos<T2>(Expression<Func<T2, object>> ordenarPor);

        /// <summary>
        /// Limpa o cache e fecha a sessão atual
        /// </summary>
        public abstract void LimparCache();

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public abstract IQueryOver<T> ConsultaQueryOver();

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where);
        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public abstract IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where);

        /// <summary>
        /// Retorna resultado do select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T> Consulta();
        /// <summary>
        /// Retorna resultado do select
        /// </summary>
        /// <returns></returns>
        public abstract IQueryable<T2> Consulta<T2>();

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor);
        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public abstract IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor);

        /// <summary>
        /// Executa comandos do tipo insert, update e delete, conforme o
        /// sql recebido por parâmetro. O valor retornado é o número de
        /// linhas afetadas.
        /// </summary>
        /// <param name="sql">String no padrão que pode ser
        /// utilizado pelo sistema</param>
        /// <returns></returns>
        public abstract int ExecuteNoQuery(string sql);

        /// <summary>
        /// Executa comandos do tipo select, conforme o
        /// sql recebido por parâmetro. O valor retornado é o número de
        /// linhas afetadas.
        /// </summary>
        /// <param name="sql">String no padrão que pode ser
        /// utilizado pelo sistema</param>
        /// <returns></returns>
        public abstract ISQLQuery ExecutarSql(string sql);

        #endregion Metodos A Serem Implementados

        #region Metodos Concretos

        /// <summary>
        /// Retorna a configuração de ambiente atual.
        /// </summary>
        public ISessionFactory SessionFactory
        {
            get
            {
                // Cached per repository instance after the first non-null read. An instance that
                // already cached a factory does not pick up a rebuilt singleton factory. A null
                // factory is not cached, so the next read asks again.
                if (_sessionFactory == null)
                    _sessionFactory = Config.ConfigSingleton.GetInstancia().SessionFactory;

                return _sessionFactory;
            }
        }

        /// <summary>
        /// Retora a atual sessão na memória volátil
        /// </summary>
        public ISession RepositorioSession
        {
            // Every read re-checks the binding, so two reads can return different sessions if one
            // was closed in between. Methods copy it to a local so they work on a single session.
            get
            {
                // Bind, Unbind and HasBind are keyed by the factory. All repositories on the same
                // factory therefore share the bound session within the configured context.
                if (CurrentSessionContext.HasBind(this.SessionFactory) == false)
                    CurrentSessionContext.Bind(this.SessionFactory.OpenSession());

                // NovaSessao, LimparCache, SalvaSemCache and the failure path of Salva leave a
                // closed session bound. It is replaced here with a fresh one.
                if (this.SessionFactory.GetCurrentSession().IsOpen == false)
                {
                    // The closed session is unbound before the replacement is bound, so the
                    // context holds only the new session.
                    CurrentSessionContext.Unbind(this.SessionFactory);
                    CurrentSessionContext.Bind(this.SessionFactory.OpenSession());
                }

                // GetCurrentSession throws when nothing is bound. The checks above make sure a
                // binding exists.
                return this.SessionFactory.GetCurrentSession();
            }
        }

        /// <summary>
        /// Unbinds, closes and disposes the current session. The next RepositorioSession read opens
        /// a new one. Any failure, including one raised while building the factory, is logged and
        /// swallowed.
        /// </summary>
        public void DisposeCurrentSession()
        {
            try
            {

                if (SessionFactory != null)
                {
                    var currentSession = CurrentSessionContext.Unbind(SessionFactory);
                    // Unbind returns null when nothing was bound, so there is nothing to close.
                    if (currentSession != null)
                    {
                        currentSession.Close();
                        currentSession.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "DisposeCurrentSession()");
            }

        }

        #endregion Metodos Concretos
    }
}
