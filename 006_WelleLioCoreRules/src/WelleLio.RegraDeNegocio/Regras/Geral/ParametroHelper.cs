/*
 * Reads and writes typed configuration values that GER_Parametro records store as text, looked up
 * by their Chave. Every method uses one repository held in a static field, so all callers share
 * it. Each getter returns null for a null or blank key, for a key with no record, or for text its
 * TryParse rejects; otherwise it converts Valor. A found record is passed to Atualizar before
 * Valor is read. AlterarValor returns false on a blank key, a blank value or a missing record, and
 * returns true after saving.
 */
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using System;
using System.Linq;

namespace WelleLio.RegraDeNegocio.Regras.Geral
{
    public class ParametroHelper
    {
        /// <summary>
        /// Created once by the static initializer before first use, then reused by every method.
        /// </summary>
        private static IRepositorio<GER_Parametro> repParametro = RepositorioFactory<GER_Parametro>.CriarRepositorio();

        /// <summary>
        /// Example: a Valor of "42" gives 42, while "4.2" or a number beyond the Int32 range gives
        /// null because Int32.TryParse fails.
        /// </summary>
        public static int? RetornaValorInt(string chave)
        {
            if (chave == null)
                return null;
            // A key made only of spaces is rejected here, but a key with surrounding spaces passes
            // and is compared untrimmed against Chave.
            if (chave.Trim() == string.Empty)
                return null;

            // If several records share the key, only the first one returned is used.
            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            // The record goes to Atualizar before its Valor is read; every getter and AlterarValor
            // keep this order.
            repParametro.Atualizar(parametro);

            int valor = 0;
            if (Int32.TryParse(parametro.Valor, out valor))
                return valor;

            return null;
        }

        public static long? RetornaValorLong(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);

            long valor = 0;
            // Example: "3000000000" parses here, while RetornaValorInt gives null for the same
            // text because it exceeds Int32.
            if (long.TryParse(parametro.Valor, out valor))
                return valor;

            return null;
        }

        public static string RetornaValorStr(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);
            // Valor is returned exactly as stored, with no trimming or conversion.
            return parametro.Valor;
        }

        public static decimal? RetornaValorDecimal(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);

            decimal valor = 0;
            // decimal.TryParse follows the current culture, so whether "1,5" or "1.5" parses
            // depends on the machine's settings.
            if (decimal.TryParse(parametro.Valor, out valor))
                return valor;

            return null;
        }

        public static short? RetornaValorShort(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);

            short valor = 0;
            // Example: "40000" gives null because it exceeds the Int16 maximum of 32767.
            if (Int16.TryParse(parametro.Valor, out valor))
                return valor;

            return null;
        }

        public static bool? RetornaValorBool(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);

            bool valor = false;
            // bool.TryParse accepts "true" or "false" in any letter case; "1" or "sim" give null.
            if (bool.TryParse(parametro.Valor, out valor))
                return valor;

            return null;
        }

        public static DateTime? RetornaValorDateTime(string chave)
        {
            if (chave == null)
                return null;
            if (chave.Trim() == string.Empty)
                return null;

            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return null;

            repParametro.Atualizar(parametro);
            var dt = DateTime.Now;
            // DateTime.TryParse reads the text in the current culture's formats, and on failure
            // the method returns null rather than the initial DateTime.Now.
            if (DateTime.TryParse(parametro.Valor, out dt))
                return dt;

            return null;
        }

        public static bool AlterarValor(string chave, string valor)
        {
            if (chave == null)
                return false;
            if (chave.Trim() == string.Empty)
                return false;

            if (valor == null)
                return false;
            // A value made only of spaces is refused, so this method cannot set a parameter to
            // blank text.
            if (valor.Trim() == string.Empty)
                return false;


            GER_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();
            if (parametro == null)
                return false;

            repParametro.Atualizar(parametro);
            // Valor is assigned after Atualizar and before Salva, which receives the record
            // holding the new text.
            parametro.Valor = valor;
            repParametro.Salva(parametro);

            return true;
        }
    }
}
