/*
 * Holds one process-wide NHibernate session factory, built lazily through
 * FluentNHConfigurationSettings. GetInstancia takes a lock and calls CriarInstancia whenever the
 * instance or its factory is missing, so a failed build is retried on the next request.
 * Repositories and the server-time helper read SessionFactory from the returned instance.
 */
using System;
using NHibernate;
using NHibernate.Bytecode;
using NHibernate.Cfg;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate.Tool.hbm2ddl;
using WelleLio.Framework.Util;

namespace WelleLio.Framework.Repositorio.Config
{
    /// <summary>
    /// Classe singleton de estanciação da configuração
    /// utilizada pela camada de repositório
    /// </summary>
    public class ConfigSingleton
    {
        #region Atributos / Propriedades

        /// <summary>
        /// Shared instance; stays null until the first GetInstancia call.
        /// </summary>
        private static ConfigSingleton instancia;
        /// <summary>
        /// Lock object that serializes creation, so concurrent first callers build the factory only
        /// once.
        /// </summary>
        private static readonly object trava = new object();
        /// <summary>
        /// Left null when the factory build throws, which makes the next GetInstancia call rebuild
        /// it.
        /// </summary>
        public ISessionFactory SessionFactory;

        #endregion Atributos / Propriedades

        #region Construtores

        /// <summary>
        /// Construtor Privado da Classe de Configuração
        /// </summary>
        private ConfigSingleton()
        {
        }

        #endregion Construtores

        #region Metodos

        /// <summary>
        /// Cria uma configuração caso a instancia esteja vazia
        /// </summary>
        private static void CriarInstancia()
        {
            if (instancia == null || instancia.SessionFactory == null)
            {
                try
                {
                    instancia = null;
                    // The instance is stored before the factory is built, so if the next line
                    // throws, instancia is non-null with a null SessionFactory and the check above
                    // starts a fresh attempt on the next call.
                    instancia = new ConfigSingleton();
                    instancia.SessionFactory = FluentNHConfigurationSettings.CreateSessionFactory("", FluentNHConfigurationSettings.TipoBanco.Wellelio);                  
                }
                catch (Exception ex)
                {
                    // Logged here and again by GetInstancia, so one failure produces two log
                    // entries.
                    FileLog.GravarLog(ex, "ConfigSingleton - CriarInstancia ");
                    throw(ex);
                }
            }
        }

        /// <summary>
        /// Retorna a instancia (static) config singleton
        /// </summary>
        /// <returns></returns>
        public static ConfigSingleton GetInstancia()
        {
            try
            {
                lock (trava)
                {
                    if (instancia == null)
                        CriarInstancia();

                    if (instancia != null && instancia.SessionFactory == null)
                        CriarInstancia();

                    return instancia;
                }

            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "ConfigSingleton GetInstancia ");
                throw (ex);
            }

        }

        #endregion Metodos
    }
}
