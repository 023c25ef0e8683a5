/*
 * Appends lines stamped with local time to WelleLio.log in the application base folder. A static
 * lock serializes writes from threads in this process.
 */
using System;
using System.IO;

namespace WelleLio.Framework.Util
{
    /// <summary>
    /// Grava o log do sistema no arquivo WelleLio.log da pasta do programa
    /// </summary>
    public class FileLog
    {
        private static readonly object trava = new object();

        public static string ArquivoLog
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelleLio.log"); }
        }

        public static void GravarLog(string mensagem)
        {
            lock (trava)
            {
                File.AppendAllText(ArquivoLog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + mensagem + Environment.NewLine);
            }
        }

        /// <summary>
        /// Logs the source name followed by the exception's full ToString text, through the same
        /// locked append path.
        /// </summary>
        public static void GravarLog(Exception ex, string origem)
        {
            GravarLog(origem + ": " + ex);
        }
    }
}
