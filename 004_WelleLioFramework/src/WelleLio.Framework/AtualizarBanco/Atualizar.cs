/*
 * Applies versioned SQL update scripts to the database inside one transaction and records each
 * attempt in a log table. The constructor opens the transaction, makes sure the log table exists,
 * then hands each ScriptVersao to ExecutarScripts. ExecutarScripts picks the scripts whose ID is
 * above the highest one already logged and passes each to GravarScript to run and log. Everything
 * commits together, and any exception that escapes rolls all of it back.
 */
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Util;
using NHibernate;
using NHibernate.Type;
using System;
using System.Data;
using System.Linq;

namespace WelleLio.Framework.AtualizarBanco
{
    /// <summary>
    /// Classe responsável pela atualização do banco de dados
    /// </summary>
    public class Atualizar
    {
        /// <summary>
        /// Log table name, put into every statement below through string.Format.
        /// </summary>
        string _sisTableName = "sis_scripts";

        /// <summary>
        /// Only the table name is formatted in; the values are bound as named parameters in
        /// GravarScript.
        /// </summary>
        string _sqlInsert_sis_scripts = @"INSERT INTO {0}(id, versao, sql, data, sucesso, erro)
                                                    VALUES (:id, :versao, :sql, :data, :sucesso, :erro);";

        /// <summary>
        /// Versions run in the order given, and each later version sees the IDs logged by earlier
        /// ones in this same session, so script IDs must keep growing across versions.
        /// </summary>
        public Atualizar(params ScriptVersao[] scritps)
        {
            IRepositorio<WelleLio.Dominio.IEntidade> rep = RepositorioFactory<WelleLio.Dominio.IEntidade>.CriarRepositorio();

            ISession session = rep.RepositorioSession;
            using (ITransaction transaction = session.BeginTransaction(IsolationLevel.ReadUncommitted))
            {
                try 
                {
                    //Iniciar tabela de scripts  
                    IniciarTabelaDeScripts(session);
                    foreach (var script in scritps)
                    {
                        ExecutarScripts(session, script);
                    }
                    transaction.Commit();
                }
                catch (Exception)
                {
                    // Undoes the table creation, the scripts and their log rows together, then
                    // lets the exception propagate.
                    transaction.Rollback();
                    throw;
                }
            }
        }

        void IniciarTabelaDeScripts(ISession session)
        {
            // Counts user tables (XTYPE 'U') with the log table's name in the SQL Server catalog.
            string sql = @"SELECT count(*) FROM SYSOBJECTS WHERE XTYPE = 'U' AND NAME = '{0}'";
            sql = string.Format(sql, _sisTableName);
                        
            var resultado = session.CreateSQLQuery(sql).UniqueResult();
            int resultadoQtdTabela = 0;
            // A result that cannot be parsed as an integer counts as zero, which leads to creating
            // the table.
            resultadoQtdTabela = int.TryParse(resultado.ToString(), out resultadoQtdTabela) ? resultadoQtdTabela : 0;
            if (resultadoQtdTabela==0)
            {
                //Cria tabela
                string sqlCriarTabela = @"create table {0}(
	                                    id integer not null primary key,
	                                    versao varchar(100),
	                                    sql text,
	                                    data datetime, 
                                        sucesso bit, 
                                        erro text);";
                sqlCriarTabela = string.Format(sqlCriarTabela, _sisTableName);
                session.CreateSQLQuery(sqlCriarTabela).ExecuteUpdate();
                session.Flush();
            }
        }

        void ExecutarScripts(ISession session, ScriptVersao scriptVersao)
        {
            var scripts = scriptVersao.RetornaScripts();

            //Seleciona ultimo script   
            string sql = string.Format("select top 1 id from {0} order by id desc", _sisTableName);
            // Highest logged ID across all versions, or null when the log table is empty.
            var resultado = session.CreateSQLQuery(sql).UniqueResult();
            if (resultado == null)
            {
                //Executar todos os scripts
                foreach (var item in scripts)
                {
                    GravarScript(session, item, scriptVersao);
                }
            }
            else
            {
                int idUltimoScript = 0;
                // For example, with ID 5 logged and scripts 4, 5, 6 and 7, only 6 and 7 run, in
                // list order; an ID that does not parse runs nothing.
                if (int.TryParse(resultado.ToString(), out idUltimoScript))
                {
                    //Executar a partir do id do último script
                    foreach (var item in scripts.Where(x => x.ID > idUltimoScript))
                    {
                        GravarScript(session, item, scriptVersao);
                    }
                }
            }
        }

        private void GravarScript(ISession session, ScriptMV item, ScriptVersao scriptVersao)
        {
            try
            { 
                string erro = string.Empty;
                bool sucesso = false;
                //Executa script em txt
                try
                { 
                    // A failure of the script itself is caught here and not rethrown, so the
                    // script still gets a log row with sucesso false and its ID counts as applied
                    // on later runs.
                    session.CreateSQLQuery(item.SQL).ExecuteUpdate();
                    sucesso = true;
                }
                catch (Exception ex)
                {
                    // Uses the inner exception's message when there is one, otherwise the outer
                    // message.
                    erro = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                    sucesso = false;
                }

                //Grava script no banco
                string sql = string.Format(_sqlInsert_sis_scripts, _sisTableName);
                var resultado = session.CreateSQLQuery(sql);
                // ID is the table's primary key, so an ID that is already logged makes this insert
                // fail and reach the catch below.
                resultado.SetParameter("id", item.ID, NHibernateUtil.Int32);
                resultado.SetParameter("versao", scriptVersao.Versao, NHibernateUtil.String);
                resultado.SetParameter("sql", item.SQL, NHibernateUtil.StringClob);
                resultado.SetParameter("data", DateTime.Now, NHibernateUtil.DateTime);
                resultado.SetParameter("sucesso", sucesso, NHibernateUtil.Boolean);
                resultado.SetParameter("erro", erro, NHibernateUtil.String);
                resultado.ExecuteUpdate();
            }
            catch (Exception ex)  
            {
                string menssagem = string.Format("Erro script ID: {0}, Versão {1}", item.ID, scriptVersao.Versao);
                // Failures while writing the log row go to the file log with the script ID and
                // version, then are rethrown so the constructor rolls back.
                FileLog.GravarLog(ex, menssagem);
                throw ex;
            }
        }

    }
}
