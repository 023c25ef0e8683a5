/*
 * Builds NHibernate session factories for three domains, each mapping the entities of one loaded
 * domain assembly against a database described in conexoes.xml. CreateSessionFactory picks the
 * domain. The default domain uses the active connection and builds a new factory on each call. The
 * other two take a connection name and cache their factories by that name in a static list. The
 * chosen Xml_Conexao goes into the static _conexaoModel before configuration starts, because the
 * schema callbacks read it during BuildConfiguration; CriarConexao turns it into a
 * provider-specific connection string.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Cfg;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using FluentNHibernate.Cfg.Db;
using System.Reflection;
using NHibernate.Cfg;
using WelleLio.Framework.Conexao;

namespace WelleLio.Framework.Repositorio.Config
{
    public class FluentNHConfigurationSettings
    {
        /// <summary>
        /// Matched case-sensitively as substrings of the full names of loaded assemblies.
        /// </summary>
        private const string WELLELIO_DOMINIO_ASSEMBLY = "WelleLio.Dominio";
        private const string SELNELIN_DOMINIO_ASSEMBLY = "Selnelin.Dominio";
        private const string QUAVOVEX_DOMINIO_ASSEMBLY = "QUAVOVEX.Dominio";

        /// <summary>
        /// Cache of built factories keyed by connection name, created on first use and shared by
        /// the Selnelin and QUAVOVEX paths.
        /// </summary>
        private static List<SessionFactory> ListSessionFactory;

        /// <summary>
        /// Selects the domain mapping and whether a connection name is required. This is separate
        /// from Xml_Conexao.TipoDeBanco, which selects the database provider.
        /// </summary>
        public enum TipoBanco : short { Wellelio = 1, Selnelin = 2, QUAVOVEX = 3 };

        /// <summary>
        /// Holds the last connection loaded: set just before each factory is configured and read by
        /// the BuildSchema callbacks.
        /// </summary>
        private static Xml_Conexao _conexaoModel;

        /// <summary>
        /// The named domains throw when nomeConexao is empty, while the default domain ignores it.
        /// Any exception is written to the file log and then thrown on to the caller.
        /// </summary>
        public static ISessionFactory CreateSessionFactory(string nomeConexao = "", TipoBanco tipoBanco = TipoBanco.Wellelio)
        {
            try
            {
                ISessionFactory sessionFactory = null;

                switch (tipoBanco)
                {
                    case TipoBanco.Selnelin:
                        if (string.IsNullOrEmpty(nomeConexao))
                        {
                            throw new Exception("Nome da conexão não pode ser vazio");
                        }

                        sessionFactory = SessionSelnelin(nomeConexao);
                        break;
                    case TipoBanco.QUAVOVEX:
                        if (string.IsNullOrEmpty(nomeConexao))
                        {
                            throw new Exception("Nome da conexão não pode ser vazio");
                        }

                        sessionFactory = SessionQUAVOVEX(nomeConexao);
                        break;
                    default:
                        sessionFactory = SessionWellelio();
                        break;
                }


                return sessionFactory;
            }
            catch (Exception Ex)
            {
                Util.FileLog.GravarLog(Ex, "CreateSessionFactory");
                throw Ex;
            }
        }

        #region Wellelio

        /// <summary>
        /// No caching here: each call rereads the active connection, builds a new factory and runs
        /// BuildSchema again.
        /// </summary>
        private static ISessionFactory SessionWellelio()
        {
            _conexaoModel = ConexaoHelper.RetornaConexaoAtiva();

            if (_conexaoModel == null)
            {
                throw new ConfigNHibernateSettingsException("Não foi possível localizar a configuração de acesso ao banco de dados.");
            }

            // ExposeConfiguration runs BuildSchema on the finished Configuration before
            // BuildSessionFactory, so the properties it sets reach the factory.
            var newSessionFactory = Fluently.Configure()
                                    .Database(CriarConexao(_conexaoModel))
                                    .Mappings(m =>
                                    {
                                        foreach (Assembly assemblyMap in MapeamentoWellelio())
                                        {
                                            // Conventions from the assembly of ConvencaoParaFKs
                                            // are attached for each domain assembly. When no
                                            // assembly was found, the loop adds no mappings.
                                            m.FluentMappings.AddFromAssembly(assemblyMap).Conventions.AddFromAssemblyOf<ConvencaoParaFKs>();
                                        }

                                        m.FluentMappings.Conventions.AddFromAssemblyOf<EnumConvention>();
                                    })
                                    .Cache(c => c.UseQueryCache())  //ja trataria cache de queries
                                    .ExposeConfiguration(BuildSchema)
                                    .BuildConfiguration().BuildSessionFactory();

            return newSessionFactory;
        }

        /// <summary>
        /// Searches only assemblies already loaded into the AppDomain. SingleOrDefault throws when
        /// more than one full name contains the constant. When none is found, that is logged and an
        /// empty list is returned.
        /// </summary>
        private static IList<Assembly> MapeamentoWellelio()
        {
            IList<Assembly> assemblies = new List<Assembly>();

            Assembly assemblyDominio = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.Contains(WELLELIO_DOMINIO_ASSEMBLY)).SingleOrDefault();

            if (assemblyDominio != null)
            {
                assemblies.Add(assemblyDominio);
            }
            else
            {
                Util.FileLog.GravarLog("--- ERRO --- Não foi localizado o Assembly 'Wellelio.Dominio'");
            }

            return assemblies;
        }

        /// <summary>
        /// Sets the session context class from the process name, then runs SchemaExport with
        /// execute false. The DDL is generated but never sent to the database; with
        /// SalvarScriptBanco 1 it is written to standard output.
        /// </summary>
        private static void BuildSchema(NHibernate.Cfg.Configuration _cfg)
        {
            try {
            var export = new NHibernate.Tool.hbm2ddl.SchemaExport(_cfg);

            bool salvarScript = false;
            if (_conexaoModel != null)
            {
                salvarScript = _conexaoModel.SalvarScriptBanco == 1;
            }

            var appName = AppDomain.CurrentDomain.FriendlyName;

            Util.FileLog.GravarLog("Application: " + appName);

            // MONITOR and API are matched on the upper-cased name, Running test exactly as
            // written. For example, WebApi.exe contains API after upper-casing and gets
            // thread_static; any name without these gets the web context.
            if (appName.ToUpper().Contains("MONITOR") ||
                appName.Contains("Running test") ||
                appName.ToUpper().Contains("API"))
            {
                _cfg.SetProperty("current_session_context_class", "thread_static");
                Util.FileLog.GravarLog("current_session_context_class: thread_static");


            }
            else
            { 
                _cfg.SetProperty("current_session_context_class", "web");
                Util.FileLog.GravarLog("current_session_context_class: web");
            
            }
            export.Execute(salvarScript, false, false);
            }
            catch (Exception Ex)
            {
                Util.FileLog.GravarLog(Ex, "BuildSchema");
                throw;
            }

        }

        #endregion

        #region SELNELIN

        /// <summary>
        /// Closed factories are dropped first, so a disposed one is rebuilt rather than returned. A
        /// cached factory for the exact name is returned without rereading conexoes.xml. The lookup
        /// uses only the name, so a factory cached by SessionQUAVOVEX under the same name is
        /// returned here too.
        /// </summary>
        private static ISessionFactory SessionSelnelin(string nomeConexao)
        {
            if (ListSessionFactory == null)
            {
                ListSessionFactory = new List<SessionFactory>();
            }

            ListSessionFactory.RemoveAll(x => x.ISessionFactory.IsClosed);

            SessionFactory sessionFactory = ListSessionFactory.Where(x => x.NomeConexao == nomeConexao).FirstOrDefault();

            if (sessionFactory != null)
            {
                return sessionFactory.ISessionFactory;
            }

            // Reached only on a cache miss, so _conexaoModel is set for BuildSchemaSelneLin just
            // before configuration.
            _conexaoModel = ConexaoHelper.CarregarConexao(nomeConexao);

            if (_conexaoModel == null)
            {
                throw new ConfigNHibernateSettingsException("Não foi possível localizar a configuração de acesso ao banco de dados.");
            }

            var newSessionFactory = Fluently.Configure()
                                    .Database(CriarConexao(_conexaoModel))
                                    .Mappings(m =>
                                    {
                                        foreach (Assembly assemblyMap in MapeamentoSelnelin())
                                        {
                                            m.FluentMappings.AddFromAssembly(assemblyMap).Conventions.AddFromAssemblyOf<ConvencaoParaFKs>();
                                        }

                                        m.FluentMappings.Conventions.AddFromAssemblyOf<EnumConvention>();
                                    })
                                    .Cache(c => c.UseQueryCache())  //ja trataria cache de queries
                                    .ExposeConfiguration(BuildSchemaSelneLin)
                                    .BuildConfiguration().BuildSessionFactory();

            // Cached only after a successful build. If building throws, nothing is stored and the
            // next call tries again.
            SessionFactory sessionFactoryCriada = new SessionFactory();

            sessionFactoryCriada.NomeConexao = nomeConexao;
            sessionFactoryCriada.ISessionFactory = newSessionFactory;

            ListSessionFactory.Add(sessionFactoryCriada);

            return newSessionFactory;
        }

        /// <summary>
        /// Same lookup as MapeamentoWellelio, using the Selnelin assembly name.
        /// </summary>
        private static IList<Assembly> MapeamentoSelnelin()
        {
            IList<Assembly> assemblies = new List<Assembly>();

            Assembly assemblyDominio = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.Contains(SELNELIN_DOMINIO_ASSEMBLY)).SingleOrDefault();

            if (assemblyDominio != null)
            {
                assemblies.Add(assemblyDominio);
            }
            else
            {
                Util.FileLog.GravarLog("--- ERRO --- Não foi localizado o Assembly 'Selnelin.Dominio'");
            }

            return assemblies;
        }

        /// <summary>
        /// Same steps as BuildSchema, applied to the factories built by SessionSelnelin.
        /// </summary>
        private static void BuildSchemaSelneLin(NHibernate.Cfg.Configuration _cfg)
        {
            try {
                var export = new NHibernate.Tool.hbm2ddl.SchemaExport(_cfg);

                bool salvarScript = false;
                if (_conexaoModel != null)
                {
                    salvarScript = _conexaoModel.SalvarScriptBanco == 1;
                }

                var appName = AppDomain.CurrentDomain.FriendlyName;

                Util.FileLog.GravarLog("Application: " + appName);

                if (appName.ToUpper().Contains("MONITOR") ||
                    appName.Contains("Running test") ||
                    appName.ToUpper().Contains("API"))
                {
                    _cfg.SetProperty("current_session_context_class", "thread_static");
                    Util.FileLog.GravarLog("current_session_context_class: thread_static");
                }
                else
                {
                    _cfg.SetProperty("current_session_context_class", "web");
                    Util.FileLog.GravarLog("current_session_context_class: web");
                }

                export.Execute(salvarScript, false, false);
            }
            catch (Exception Ex)
            {
                Util.FileLog.GravarLog(Ex, "BuildSchema");
                throw;
            }

        }

        #endregion

        #region QUAVOVEX

        /// <summary>
        /// Same caching and lookup as SessionSelnelin, sharing its list, but with the QUAVOVEX
        /// mappings and schema callback.
        /// </summary>
        private static ISessionFactory SessionQUAVOVEX(string nomeConexao)
        {
            if (ListSessionFactory == null)
            {
                ListSessionFactory = new List<SessionFactory>();
            }

            ListSessionFactory.RemoveAll(x => x.ISessionFactory.IsClosed);

            SessionFactory sessionFactory = ListSessionFactory.Where(x => x.NomeConexao == nomeConexao).FirstOrDefault();

            if (sessionFactory != null)
            {
                return sessionFactory.ISessionFactory;
            }

            _conexaoModel = ConexaoHelper.CarregarConexao(nomeConexao);

            if (_conexaoModel == null)
            {
                throw new ConfigNHibernateSettingsException("Não foi possível localizar a configuração de acesso ao banco de dados.");
            }

            var newSessionFactory = Fluently.Configure()
                                    .Database(CriarConexao(_conexaoModel))
                                    .Mappings(m =>
                                    {
                                        foreach (Assembly assemblyMap in MapeamentoQUAVOVEX())
                                        {
                                            m.FluentMappings.AddFromAssembly(assemblyMap).Conventions.AddFromAssemblyOf<ConvencaoParaFKs>();
                                        }

                                        m.FluentMappings.Conventions.AddFromAssemblyOf<EnumConvention>();
                                    })
                                    .Cache(c => c.UseQueryCache())  //ja trataria cache de queries
                                    .ExposeConfiguration(BuildSchemaQUAVOVEX)
                                    .BuildConfiguration().BuildSessionFactory();

            SessionFactory sessionFactoryCriada = new SessionFactory();

            sessionFactoryCriada.NomeConexao = nomeConexao;
            sessionFactoryCriada.ISessionFactory = newSessionFactory;

            ListSessionFactory.Add(sessionFactoryCriada);

            return newSessionFactory;
        }

        private static void BuildSchemaQUAVOVEX(NHibernate.Cfg.Configuration _cfg)
        {
            try
            {
                var export = new NHibernate.Tool.hbm2ddl.SchemaExport(_cfg);

                bool salvarScript = false;
                if (_conexaoModel != null)
                {
                    salvarScript = _conexaoModel.SalvarScriptBanco == 1;
                }

                var appName = AppDomain.CurrentDomain.FriendlyName;

                Util.FileLog.GravarLog("Application: " + appName);

                if (appName.ToUpper().Contains("MONITOR") ||
                    appName.Contains("Running test") ||
                    appName.ToUpper().Contains("API"))
                {
                    _cfg.SetProperty("current_session_context_class", "thread_static");
                    Util.FileLog.GravarLog("current_session_context_class: thread_static");
                }
                else
                {
                    _cfg.SetProperty("current_session_context_class", "web");
                    Util.FileLog.GravarLog("current_session_context_class: web");
                }

                // Replaces the driver set through CriarConexao, so QUAVOVEX factories use the
                // managed Oracle driver whatever TipoDeBanco says. It is set before the factory is
                // built, so it takes effect.
                _cfg.SetProperty("connection.driver_class", "NHibernate.Driver.OracleManagedDataClientDriver");

                export.Execute(salvarScript, false, false);
            }
            catch (Exception Ex)
            {
                Util.FileLog.GravarLog(Ex, "BuildSchema");
                throw;
            }
        }

        /// <summary>
        /// Same lookup as MapeamentoWellelio, using the QUAVOVEX assembly name.
        /// </summary>
        private static IList<Assembly> MapeamentoQUAVOVEX()
        {
            IList<Assembly> assemblies = new List<Assembly>();

            Assembly assemblyDominio = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.Contains(QUAVOVEX_DOMINIO_ASSEMBLY)).SingleOrDefault();

            if (assemblyDominio != null)
            {
                assemblies.Add(assemblyDominio);
            }
            else
            {
                Util.FileLog.GravarLog("--- ERRO --- Não foi localizado o Assembly 'QUAVOVEX.Dominio'");
            }

            return assemblies;
        }

        #endregion

        /// <summary>
        /// Maps TipoDeBanco to a provider: 1 SQL Server, 2 Oracle, 3 MySQL, 4 PostgreSQL, 5
        /// Firebird. Any other value throws, and CreateSessionFactory logs and rethrows it.
        /// </summary>
        private static IPersistenceConfigurer CriarConexao(Xml_Conexao conexaoModel)
        {
            switch (conexaoModel.TipoDeBanco)
            {
                case 1:
                    return CriarConexaoSqlServer(conexaoModel);
                case 2:
                    return CriarConexaoOracle(conexaoModel);
                case 3:
                    return CriarConexaoMySql(conexaoModel);
                case 4:
                    return CriarConexaoPostgres(conexaoModel);
                case 5:
                    return CriarConexaoFireBird(conexaoModel);
                default:
                    throw new ConfigNHibernateSettingsException("Não foi definia o tipo de conexão com o servidor. Exemplo: 1 - SqlServer, 2 - Oracle, 3 - Mysql, 4 - Postgres ou 5 - Firebird");
            }
        }

        /// <summary>
        /// The password arrives already decrypted by ConexaoHelper and is inserted as is, and
        /// PortaBancoDados is not used. ShowSql makes NHibernate echo the generated SQL to the
        /// console, for this provider only.
        /// </summary>
        private static IPersistenceConfigurer CriarConexaoSqlServer(Xml_Conexao conexaoModel)
        {
            string connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}", 
                                                                                conexaoModel.IpServidor, 
                                                                                conexaoModel.NomeDatabase,
                                                                                conexaoModel.UsuarioBancoDados,
                                                                                conexaoModel.SenhaBancoDados);

            return MsSqlConfiguration.MsSql2008.ConnectionString(connectionString).ShowSql();
        }

        private static IPersistenceConfigurer CriarConexaoOracle(Xml_Conexao conexaoModel)
        {
            // Oracle is the only provider that uses the port, in host:port/service form. For
            // example, ip H, porta 1521 and database XE give Data Source=H:1521/XE.
            string connectionString = string.Format("User ID={0};Password={1};Data Source={2}:{3}/{4}",
                                                                                conexaoModel.UsuarioBancoDados,
                                                                                conexaoModel.SenhaBancoDados,
                                                                                conexaoModel.IpServidor,
                                                                                conexaoModel.PortaBancoDados,
                                                                                conexaoModel.NomeDatabase);

            return OracleDataClientConfiguration.Oracle10.ConnectionString(connectionString);
        }

        /// <summary>
        /// PortaBancoDados is not part of this connection string.
        /// </summary>
        private static IPersistenceConfigurer CriarConexaoMySql(Xml_Conexao conexaoModel)
        {
            string connectionString = string.Format("Database={0};Data Source={1};User Id={2};Password={3}",
                                                                                conexaoModel.NomeDatabase,
                                                                                conexaoModel.IpServidor,
                                                                                conexaoModel.UsuarioBancoDados,
                                                                                conexaoModel.SenhaBancoDados);

            return MySQLConfiguration.Standard.ConnectionString(connectionString);
        }

        /// <summary>
        /// Uses the same four fields as MySQL, with the PostgreSQL 8.2 configuration and no port.
        /// </summary>
        private static IPersistenceConfigurer CriarConexaoPostgres(Xml_Conexao conexaoModel)
        {
            string connectionString = string.Format("Server={0};Database={1};User ID={2};Password={3};",
                                                                                 conexaoModel.IpServidor,
                                                                                 conexaoModel.NomeDatabase,
                                                                                 conexaoModel.UsuarioBancoDados,
                                                                                 conexaoModel.SenhaBancoDados);

            return PostgreSQLConfiguration.PostgreSQL82.ConnectionString(connectionString);
        }

        /// <summary>
        /// Firebird configuration built from the same four fields, with no port.
        /// </summary>
        private static IPersistenceConfigurer CriarConexaoFireBird(Xml_Conexao conexaoModel)
        {
            string connectionString = string.Format("Database={0};Server={1};User={2};Password={3}",
                                                                                conexaoModel.NomeDatabase,
                                                                                conexaoModel.IpServidor,
                                                                                conexaoModel.UsuarioBancoDados,
                                                                                conexaoModel.SenhaBancoDados);

            return new FirebirdConfiguration().ConnectionString(connectionString);
        }

    }
}
