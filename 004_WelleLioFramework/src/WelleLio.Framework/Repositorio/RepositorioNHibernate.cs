using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Metadata;
using NHibernate.Context;
using NHibernate.Transform;
using WelleLio.Dominio;
using WelleLio.Framework.Util;

namespace WelleLio.Framework.Repositorio
{
    /// <summary>
    /// Repositório genérico de entidades persistentes utilizando ORM NHibernate
    /// </summary>
    public class RepositorioNHibernate<T> : Repositorio<T> where T : class, IEntidade
    {
        #region Métodos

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
        public override void NovaSessao()
        {
            // Flushes pending changes outside any transaction and then closes the bound session.
            // The next RepositorioSession read binds a fresh one, so entities loaded earlier
            // become detached.
            var session = RepositorioSession;

            session.Flush();
            session.Close();
        }

        /// <summary>
        /// Gerencia a memória e atualiza as sessões com o banco de dados
        /// </summary>
        public override void Flush()
        {
            // Writes pending changes outside any transaction. The session and its cached entities
            // stay as they are.
            var session = RepositorioSession;

            session.Flush();
        }

        /// <summary>
        /// Salvar ou atualizar conforme a existência do objeto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Objeto depois de gravar</returns>
        public override T Salva(T entity)
        {
            // SaveOrUpdate decides between insert and update from the entity's identifier. The
            // explicit Flush sends the SQL before Commit, so database errors surface inside the
            // try.
            var session = RepositorioSession;
            using (var trans = session.BeginTransaction())
            {
                try
                {
                    session.SaveOrUpdate(entity);
                    session.Flush();

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // Closing after a rollback drops every entity this session held. The next
                    // repository call binds a fresh session, and callers must reload before
                    // retrying.
                    session.Close();
                    FileLog.GravarLog(ex, "Salva");
                    throw;
                }
            }

            // Returns the same instance that was passed in, with any generated identifier now set.
            return entity;
        }
        /// <summary>
        /// Salvar ou atualizar conforme a existência do objeto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Objeto depois de gravar</returns>
        public override T2 Salva<T2>(T2 entity)
        {
            // Same flow as Salva for any mapped type. T2 is unconstrained, so an unmapped type
            // fails only at SaveOrUpdate.
            var session = RepositorioSession;
            using (var trans = session.BeginTransaction())
            {
                try
                {
                    session.SaveOrUpdate(entity);
                    session.Flush();

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    session.Close();
                    FileLog.GravarLog(ex, "Salva");
                    throw;
                }
            }

            return entity;
        }

        /// <summary>
        /// Este method aliviará a memória do sistema, porém poderá
        /// gerar dados duplicados como por exemplo se houver
        /// um: new cidade {nome = "asd"}; porém existe então
        /// será criada uma nova e será duplicado, porque ela está
        /// destacada/disconnected do cache/dos dados já existentes
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override T SalvaSemCache(T entity)
        {
            // Uses the bound session itself, so the using block disposes it. The next
            // RepositorioSession read binds a new one.
            using (ISession sessao = RepositorioSession)
            {

                using (var trans = sessao.BeginTransaction())
                {
                    try
                    {
                        sessao.SaveOrUpdate(entity);
                        sessao.Flush();

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {

                        trans.Rollback();
                        FileLog.GravarLog(ex, "SalvaSemCache");
                        throw;
                    }
                    finally
                    {

                        // Runs on success and on failure. Clear detaches everything before Close,
                        // so nothing from this save stays cached.
                        sessao.Clear();
                        sessao.Close();
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Insere um novo registro no banco de dados
        /// - Utilizado para grandede quantidade de inserção
        /// - Desconecta com a cache
        /// - Não valida regras no aspnet como datatype nonull
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override T Inserir(T entity)
        {
            // A stateless session has no first-level cache, cascades or lazy loading. It also runs
            // in its own transaction, apart from anything pending in the bound session.
            using (IStatelessSession sessao = SessionFactory.OpenStatelessSession())
            {

                using (var trans = sessao.BeginTransaction())
                {
                    try
                    {
                        // Always an insert. Passing an entity that already has a row is not turned
                        // into an update.
                        sessao.Insert(entity);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        FileLog.GravarLog(ex, "Inserir");
                        throw;
                    }
                    finally
                    {
                        
                        sessao.Close();
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Exclui o registro informado
        /// </summary>
        /// <param name="entity"></param>
        public override void Exclui(T entity)
        {
            // There is no explicit Flush here; the delete is sent when Commit flushes the session.
            // On failure the session is left open and bound, unlike in Salva.
            var session = RepositorioSession;
            using (var trans = session.BeginTransaction())
            {
                try
                {
                    session.Delete(entity);

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    FileLog.GravarLog(ex, "Excluir");
                    throw;
                }
            }
        }
        /// <summary>
        /// Exclui o registro informado
        /// </summary>
        /// <param name="entity"></param>
        public override void Exclui<T2>(T2 entity)
        {
            var session = RepositorioSession;
            using (var trans = session.BeginTransaction())
            {
                try
                {
                    session.Delete(entity);

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    FileLog.GravarLog(ex, "Excluir");
                    throw;
                }
            }
        }

        /// <summary>
        /// Atualiza um registro existente
        /// </summary>
        /// <param name="entity"></param>
        public override void Atualizar(T entity)
        {
            // Refresh reloads the entity's state from the database and overwrites unsaved
            // in-memory changes. Nothing is written.
            var session = RepositorioSession;
            session.Refresh(entity);
        }

        /// <summary>
        /// Atualiza um registro existente
        /// </summary>
        /// <param name="entity"></param>
        public override void Atualizar<T2>(T2 entity)
        {
            var session = RepositorioSession;
            session.Refresh(entity);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(string id)
        {
            // Get returns null when no row has this id, and answers from the session cache when
            // the entity is already loaded. The id's CLR type must match the mapped identifier
            // type.
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(string id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(int id)
        {
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(int id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(short id)
        {
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(short id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(decimal id)
        {
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(decimal id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(DateTime id)
        {
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(DateTime id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T Retorna(Guid id)
        {
            var session = RepositorioSession;
            return session.Get<T>(id);
        }
        /// <summary>
        /// Recupera a pk utilizando o Load
        /// O Load irá levantar uma exceção caso não exista um valor 
        /// já na inicialização recupera o objeto completo do banco
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override T2 Retorna<T2>(Guid id)
        {
            var session = RepositorioSession;
            return session.Get<T2>(id);
        }

        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public override IQueryable<T> RetornaTodos()
        {
            var session = RepositorioSession;

            // The query is deferred. It runs when enumerated and must be enumerated while this
            // session is still open.
            var result = session.Query<T>().Select(t => t);
            return result;
        }
        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public override IQueryable<T2> RetornaTodos<T2>()
        {
            var session = RepositorioSession;

            var result = session.Query<T2>().Select(t => t);
            return result;
        }

        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public override IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor)
        {
            // A null ordering falls back to the unordered query.
            if (ordenarPor == null)
                return this.RetornaTodos();

            var session = RepositorioSession;

            var result = session.Query<T>().OrderBy(ordenarPor);
            return result;
        }
        /// <summary>
        /// Retorna todos os registros existentes em um select
        /// </summary>
        /// <returns></returns>
        public override IQueryable<T2> RetornaTodos<T2>(Expression<Func<T2, object>> ordenarPor)
        {
            if (ordenarPor == null)
                return this.RetornaTodos<T2>();

            var session = RepositorioSession;

            var result = session.Query<T2>().OrderBy(ordenarPor);
            return result;
        }

        /// <summary>
        /// Limpa o cache e fecha a sessão atual
        /// </summary>
        public override void LimparCache()
        {
            // Clear evicts every entity without flushing, so unflushed changes are discarded. The
            // next call binds a new session.
            var session = RepositorioSession;

            session.Clear();
            session.Close();
        }

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where)
        {
            var session = RepositorioSession;

            // Deferred, and translated to SQL when enumerated. The predicate must be something the
            // LINQ provider can translate.
            return session.Query<T>().Where(where);
        }
        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where)
        {
            var session = RepositorioSession;

            return session.Query<T2>().Where(where);
        }

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryOver<T> ConsultaQueryOver()
        {
            var session = RepositorioSession;

            // Returns the QueryOver builder unexecuted, tied to the currently bound session.
            return session.QueryOver<T>();
        }

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T> Consulta()
        {
            var session = RepositorioSession;

            return session.Query<T>();
        }
        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T2> Consulta<T2>()
        {
            var session = RepositorioSession;

            return session.Query<T2>();
        }

        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor)
        {
            // Without an ordering the filter runs in the database. With one, every row of T is
            // listed first and the filter and ordering then run in memory.
            if (ordenarPor == null)
                return this.Consulta(where);

            var session = RepositorioSession;

            var criteria = session.CreateCriteria(typeof(T));
            var resultado = criteria.List<T>();

            // Runs as LINQ to Objects over the materialized list, so the predicate executes as
            // ordinary .NET code.
            var linq = resultado.AsQueryable().Where(where).OrderBy(ordenarPor);
            return linq;
        }
        /// <summary>
        /// Consulta a partir de uma condição da classe(linq).
        /// Porém está é feita diretamente no banco por um createCriteria
        /// ao ser usado o where, a consulta é feita e retornada 
        /// no momento. Este where foi adaptado ao criteria
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor)
        {
            if (ordenarPor == null)
                return this.Consulta<T2>(where);

            var session = RepositorioSession;

            var criteria = session.CreateCriteria(typeof(T2));
            var resultado = criteria.List<T2>();

            var linq = resultado.AsQueryable().Where(where).OrderBy(ordenarPor);
            return linq;
        }

        public IList<T> Consulta(IQueryOver<T> query, int numRegistros, ref int pagina)
        {
            // Pages are 1-based. A page of 0 or less becomes 1, and a page size of 0 or less
            // becomes 25. For example, page 3 with size 25 skips 50 and takes 25.
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;

            // Skip and Take mutate the query itself, so each recursive step overwrites the paging
            // set by the previous one.
            query.Skip((pagina - 1) * numRegistros);

            query.Take(numRegistros);

            // RowCount counts all matching rows without the paging. With 40 rows, size 25 and page
            // 3, 40 is not above 50, so page 2 is tried; 25 is below 40, so it returns rows 26 to
            // 40.
            if (query.RowCount() <= (pagina - 1) * numRegistros && pagina > 1)
            {
                // The caller sees the page that was actually used through the ref parameter. With
                // no rows the walk descends to page 1 and returns an empty list, running one count
                // per step.
                pagina--;
                return Consulta(query, numRegistros, ref pagina);
            }

            return query.List();
        }

        public IList<T2> Consulta<T2>(IQueryOver<T2> query, int numRegistros, ref int pagina)
        {
            // Same normalization and step-back rule as the T overload, for any mapped type.
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;

            query.Skip((pagina - 1) * numRegistros);

            query.Take(numRegistros);

            if (query.RowCount() <= (pagina - 1) * numRegistros && pagina > 1)
            {
                pagina--;
                return Consulta<T2>(query, numRegistros, ref pagina);
            }

            return query.List();
        }

        /// <summary>
        /// Executa comandos do tipo insert, update e delete, conforme o
        /// sql recebido por parâmetro. O valor retornado é o número de
        /// linhas afetadas.
        /// </summary>
        /// <param name="sql">String no padrão que pode ser
        /// utilizado pelo sistema</param>
        /// <returns></returns>
        public override int ExecuteNoQuery(string sql)
        {
            var session = RepositorioSession;

            // The SQL text runs as given, with no parameters, on the bound session and outside any
            // transaction opened here. The result is the affected-row count reported by the
            // driver.
            var query = session.CreateSQLQuery(sql);

            return query.ExecuteUpdate();
        }

        /// <summary>
        /// Executa comandos do tipo select, conforme o
        /// sql recebido por parâmetro. O valor retornado é o número de
        /// linhas afetadas.
        /// </summary>
        /// <param name="sql">String no padrão que pode ser
        /// utilizado pelo sistema</param>
        /// <returns></returns>
        public override ISQLQuery ExecutarSql(string sql)
        {
            var session = RepositorioSession;

            // Nothing is executed here. The caller runs the query, for example with List or
            // UniqueResult, while the bound session is still open.
            var query = session.CreateSQLQuery(sql);

            return query;
        }

        #endregion Métodos
    }
}
