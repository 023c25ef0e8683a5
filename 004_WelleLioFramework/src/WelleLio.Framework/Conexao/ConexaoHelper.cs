/*
 * Keeps the list of database connections in an XML file in the application's base directory. Each
 * update loads the whole file, changes it in memory and writes it all back. Passwords are
 * encrypted only while on disk: loading decrypts every SenhaBancoDados, and saving encrypts in
 * place, writes, then decrypts the same objects again. All reads and writes go through
 * CarregarConexoes and SalvarConexoes, so the file is the only state kept between calls. Methods
 * that set ConexaoAtiva to 1 first reset it to 0 on the other entries.
 */
using WelleLio.Framework.XmlParse;
using System;
using System.Collections.Generic;
using System.Linq;
using WelleLio.Framework.Util;
using System.Xml.Serialization;

namespace WelleLio.Framework.Conexao
{
    public class ConexaoHelper
    {
        /// <summary>
        /// Full path of conexoes.xml, built from the application's base directory rather than the
        /// working directory, so every process started from that directory reads the same file.
        /// </summary>
        public static string ArquivoConexoes
        {
            get
            {
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conexoes.xml");
            }
        }

        /// <summary>
        /// Encrypts, writes, then decrypts the same instance, so the caller's objects end up
        /// holding plain passwords again. A null argument skips both loops and is passed straight
        /// to SaveData.
        /// </summary>
        public static void SalvarConexoes(XML_Conexoes xmlConexoes)
        {
            var xmlParse = new XmlParseHelper<XML_Conexoes>();

            if (xmlConexoes != null)
            {
                foreach (Xml_Conexao c in xmlConexoes.conexao)
                {
                    c.SenhaBancoDados = CriptografiaHelper.CryptoV(c.SenhaBancoDados);
                }
            }

            xmlParse.SaveData(ArquivoConexoes, xmlConexoes);

            if (xmlConexoes != null)
            {
                foreach (Xml_Conexao c in xmlConexoes.conexao)
                {
                    c.SenhaBancoDados = CriptografiaHelper.DecryptoV(c.SenhaBancoDados);
                }
            }
        }

        /// <summary>
        /// Returns null when LoadData yields nothing; otherwise each entry comes back with its
        /// password decrypted.
        /// </summary>
        public static XML_Conexoes CarregarConexoes()
        {
            var xmlParse = new XmlParseHelper<XML_Conexoes>();

            XML_Conexoes xmlConexoes = xmlParse.LoadData(ArquivoConexoes);

            if (xmlConexoes != null)
            {
                foreach (Xml_Conexao c in xmlConexoes.conexao)
                {
                    c.SenhaBancoDados = CriptografiaHelper.DecryptoV(c.SenhaBancoDados);
                }
            }

            return xmlConexoes;
        }

        public static Xml_Conexao CarregarConexao(int idConexao)
        {
            // The null-conditional covers the whole chain, so a missing file gives null, as does
            // an id with no match. With duplicate ids, the first entry in file order wins.
            Xml_Conexao conexao = CarregarConexoes()?.conexao.Where(x => x.IdConexao == idConexao).FirstOrDefault();

            return conexao;
        }

        public static Xml_Conexao CarregarConexao(string nomeConexao)
        {
            // The name must match exactly, case included, and the first matching entry is
            // returned.
            Xml_Conexao conexao = CarregarConexoes()?.conexao.Where(x => x.NomeConexao == nomeConexao).FirstOrDefault();

            return conexao;
        }

        public static Xml_Conexao RetornaConexaoAtiva()
        {
            XML_Conexoes xmlConexoes = CarregarConexoes();
            
            if (xmlConexoes == null) {
                Util.FileLog.GravarLog("Não foi localizado o arquivo de conexões");
                return null;
            }

            // Returns null when no entry has ConexaoAtiva 1, and the first one in file order if
            // several do.
            return xmlConexoes.conexao.Where(x => x.ConexaoAtiva == 1).FirstOrDefault();

        }

        /// <summary>
        /// Stores idConexao as the last used connection in the user definitions section, creating
        /// that section if the file lacks it. The id is not checked against the existing entries.
        /// </summary>
        public static void GravarDefinicaoConexaoUsuario(int idConexao)
        {
            XML_Conexoes xmlConexoes = CarregarConexoes();

            if (xmlConexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }

            if (xmlConexoes.DefinicoesUsuario == null)
            {
                xmlConexoes.DefinicoesUsuario = new XML_DefinicoesUsuario();
            }

            xmlConexoes.DefinicoesUsuario.IdUltimaConexao = idConexao;

            SalvarConexoes(xmlConexoes);
        }

        public static void SalvarConexaoAtiva(int idConexao)
        {
            XML_Conexoes xmlConexoes = CarregarConexoes();

            if (xmlConexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }

            // Every flag is cleared and only the matching id is set again, so an unknown id leaves
            // no connection active.
            foreach (Xml_Conexao c in xmlConexoes.conexao)
            {
                c.ConexaoAtiva = 0;

                if (c.IdConexao == idConexao)
                {
                    c.ConexaoAtiva = 1;
                }

            }

            SalvarConexoes(xmlConexoes);
        }

        /// <summary>
        /// Returns validation messages, where an empty list means the entry was stored. The
        /// incoming IdConexao is always overwritten with a newly computed one.
        /// </summary>
        public static IList<string> AdicionarConexao(Xml_Conexao conexao)
        {
            IList<string> mensagens = new List<string>();

            XML_Conexoes xmlConexoes = CarregarConexoes();

            if (xmlConexoes == null)
            {
                xmlConexoes = new XML_Conexoes();
            }

            if (xmlConexoes.conexao != null && xmlConexoes.conexao.Where(x => x.NomeConexao.Equals(conexao.NomeConexao)).Count() > 0)
            {
                mensagens.Add("Nome de conexão já existente");
            }

            if (mensagens.Count == 0)
            {
                // A new active entry takes the flag from all existing ones.
                if (conexao.ConexaoAtiva == 1)
                {
                    foreach (Xml_Conexao c in xmlConexoes.conexao)
                    {
                        c.ConexaoAtiva = 0;
                    }
                }

                // The next id is the highest existing id plus one, so ids 1 and 3 give 4. With no
                // entries, idConexao stays 0 and the first id is 1.
                int? idConexao = 0;

                if (xmlConexoes.conexao.Count > 0)
                {
                    idConexao = xmlConexoes.conexao.DefaultIfEmpty().Max(x => x.IdConexao);
                }

                conexao.IdConexao = (!idConexao.HasValue) ? 1 : idConexao.Value + 1;

                xmlConexoes.conexao.Add(conexao);

                SalvarConexoes(xmlConexoes);
            }

            return mensagens;
        }

        /// <summary>
        /// Replaces the entry with the same IdConexao, or adds it as new when none exists. In that
        /// case AdicionarConexao's duplicate-name check and id assignment apply. Names are not
        /// compared on the replace path.
        /// </summary>
        public static IList<string> SalvarConexao(Xml_Conexao conexao)
        {
            IList<string> mensagens = new List<string>();

            XML_Conexoes xmlConexoes = CarregarConexoes();

            if (xmlConexoes == null)
            {
                xmlConexoes = new XML_Conexoes();
            }

            Xml_Conexao xmlConexao = xmlConexoes.conexao.Where(x => x.IdConexao == conexao.IdConexao).FirstOrDefault();

            if (xmlConexao == null)
            {
                return AdicionarConexao(conexao);
            }

            // Removing then appending moves the updated entry to the end of the list, so the order
            // in the file changes on every update.
            xmlConexoes.conexao.Remove(xmlConexao);

            if (conexao.ConexaoAtiva == 1)
            {
                foreach (Xml_Conexao c in xmlConexoes.conexao)
                {
                    c.ConexaoAtiva = 0;
                }
            }

            xmlConexoes.conexao.Add(conexao);

            SalvarConexoes(xmlConexoes);

            return mensagens;
        }
        
    }
}
