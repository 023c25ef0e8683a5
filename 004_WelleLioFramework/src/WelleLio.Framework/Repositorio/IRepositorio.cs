/*
 * Defines a repository over an NHibernate ISession exposed as RepositorioSession, with save,
 * insert, delete, update, fetch-by-id and LINQ query operations for T. Most of these have an
 * overload for an unconstrained type T2. Raw SQL runs through ExecuteNoQuery and ExecutarSql.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using WelleLio.Dominio;

namespace WelleLio.Framework.Repositorio
{
    /// <summary>
    /// Contrato do repositório genérico de entidades persistentes
    /// </summary>
    public interface IRepositorio<T> where T : IEntidade
    {
        ISession RepositorioSession { get; }
        void NovaSessao();
        T Salva(T entity);
        T2 Salva<T2>(T2 entity);
        T Inserir(T entity);
        void Exclui(T entity);
        void Exclui<T2>(T2 entity);
        void Atualizar(T entity);
        void Atualizar<T2>(T2 entity);
        T Retorna(int id);
        T2 Retorna<T2>(int id);
        IQueryable<T> Consulta();
        IQueryable<T2> Consulta<T2>();
        IQueryable<T> Consulta(Expression<Func<T, bool>> where);
        IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where);
        /// <summary>
        /// The ordering selector must return a string, so these overloads can only order by
        /// string-typed expressions; other keys need the query without it.
        /// </summary>
        IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor);
        IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor);
        int ExecuteNoQuery(string sql);
        ISQLQuery ExecutarSql(string sql);
    }
}
