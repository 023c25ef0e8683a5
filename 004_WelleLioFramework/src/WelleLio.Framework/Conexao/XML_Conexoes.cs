/*
 * Defines the shape of conexoes.xml for XmlSerializer: a conexoes root holding repeated conexao
 * elements with no wrapper, plus an optional definicoesUsuario element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using WelleLio.Framework.XmlParse;

namespace WelleLio.Framework.Conexao
{
    [XmlRoot("conexoes")]
    public class XML_Conexoes : ISerializavel
    {
        public XML_Conexoes()
        {
            // Starting with an empty list lets callers that create a fresh instance add entries
            // without a null check.
            conexao = new List<Xml_Conexao>();
        }

        [XmlElement]
        public List<Xml_Conexao> conexao { get; set; }

        [XmlElement("definicoesUsuario")]
        public XML_DefinicoesUsuario DefinicoesUsuario { get; set; }
    }

    [XmlRoot("definicoesUsuario")]
    public class XML_DefinicoesUsuario
    {
        [XmlElement("idUltimaConexao")]
        public int IdUltimaConexao { get; set; }
    }

    [XmlRoot("conexao")]
    public class Xml_Conexao
    {
        [XmlAttribute("idConexao")]
        public int IdConexao { get; set; }

        /// <summary>
        /// The connection name is the element's text content; every other field is an attribute.
        /// </summary>
        [XmlText]
        public string NomeConexao { get; set; }

        [XmlAttribute("ip")]
        public string IpServidor { get; set; }

        [XmlAttribute("database")]
        public string NomeDatabase { get; set; }

        [XmlAttribute("usuario")]
        public string UsuarioBancoDados { get; set; }

        /// <summary>
        /// Stored encrypted in the file; ConexaoHelper decrypts it on load and encrypts it on save.
        /// </summary>
        [XmlAttribute("senha")]
        public string SenhaBancoDados { get; set; }

        [XmlAttribute("porta")]
        public int PortaBancoDados { get; set; }

        /// <summary>
        /// Chooses the provider in FluentNHConfigurationSettings.CriarConexao, where values 1 to 5
        /// are accepted and anything else throws.
        /// </summary>
        [XmlAttribute("tipo_banco")]
        public int TipoDeBanco { get; set; }

        /// <summary>
        /// Only the value 1 turns it on; the schema DDL is then written to standard output when a
        /// session factory is built.
        /// </summary>
        [XmlAttribute("salvar_script")]
        public int SalvarScriptBanco { get; set; }

        /// <summary>
        /// Only the value 1 marks the connection used by the default session factory.
        /// </summary>
        [XmlAttribute("conexao_ativa")]
        public int ConexaoAtiva { get; set; }
    }
}
