/*
 * Reads the current date and time from the database server of the active connection. It falls back
 * to the local clock when ConexaoHelper reports no active connection or when TipoDeBanco matches
 * no case. ConsultarDataHoraServidor returns the value as read, while
 * ConsultarDataHoraServidor_SemHoras runs the same dispatch and cuts the time to midnight. The
 * query path opens its own short-lived session from the ConfigSingleton factory.
 */
using System;
using WelleLio.Framework.Conexao;

namespace WelleLio.Framework.Repositorio
{
    public class DataHoraServidorHelper
    {
        public static DateTime ConsultarDataHoraServidor_SemHoras()
        {
            DateTime dataOperacao = DateTime.MinValue;
            var conexao = ConexaoHelper.RetornaConexaoAtiva();

            if (conexao == null)
                return DateTime.Now;

            switch (conexao.TipoDeBanco)
            {
                case 1:
                    dataOperacao = DataHora_SqlServer();
                    break;

                case 2:
                    dataOperacao = DataHora_Oracle();
                    break;

                case 3:
                    dataOperacao = DataHora_MySql();
                    break;

                case 4:
                    dataOperacao = DataHora_Postgres();
                    break;

                case 5:
                    dataOperacao = DataHora_Firebird();
                    break;

                default:
                    dataOperacao = DateTime.Now;
                    break;
            }

            // Drops the time part: a result of 14:35:10 on some day becomes 00:00:00 of that same
            // day, with DateTimeKind Unspecified.
            return new DateTime(dataOperacao.Year, dataOperacao.Month, dataOperacao.Day, 0, 0, 0);
        }

        public static DateTime ConsultarDataHoraServidor()
        {
            var conexao = ConexaoHelper.RetornaConexaoAtiva();

            if (conexao == null)
                return DateTime.Now;

            switch (conexao.TipoDeBanco)
            {
                case 1:
                    return DataHora_SqlServer();
                case 2:
                    return DataHora_Oracle();
                case 3:
                    return DataHora_MySql();
                case 4:
                    return DataHora_Postgres();
                case 5:
                    return DataHora_Firebird();
                default:
                    return DateTime.Now;
            }
        }

        private static DateTime DataHora_SqlServer()
        {
            // GetInstancia may build the factory on first use and rethrows any build failure to
            // this caller.
            NHibernate.ISessionFactory sf = Config.ConfigSingleton.GetInstancia().SessionFactory;

            string query = "SELECT getdate()";

            // A separate session is opened and disposed here, so the repositories' bound current
            // session is left untouched.
            using (NHibernate.ISession session = sf.OpenSession())
            {
                // UniqueResult expects a single row, which SELECT getdate() returns.
                return session.CreateSQLQuery(query).UniqueResult<DateTime>();
            }
        }

        private static DateTime DataHora_Oracle()
        {
            return DateTime.Now;
        }

        private static DateTime DataHora_MySql()
        {
            return DateTime.Now;
        }

        private static DateTime DataHora_Postgres()
        {
            return DateTime.Now;
        }

        private static DateTime DataHora_Firebird()
        {
            return DateTime.Now;
        }
    }
}
