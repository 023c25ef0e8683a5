/*
 * Maps two XML replies onto objects for XmlSerializer. The first is a product list rooted at
 * TDSProdutos with repeated ger_pd rows. The second is a stock query rooted at TDSConsultaEstoque
 * with repeated ConsultaProdutoInfoEstoque rows, each giving a product code, a stock code and a
 * quantity. Each list class starts its list empty and puts XmlElement on the list, so the rows sit
 * directly under the root with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WelleLio.Integracao.SelneLin.Models
{
    [XmlRoot("ger_pd")]
    public class ProdutoDN
    {
        [XmlElement(ElementName = "pd_cd")]
        public String CodigoProduto { get; set; }

        [XmlElement(ElementName = "pd_dsdetalhe")]
        public String Descricao_Detalhe { get; set; }     
        
        
        [XmlElement(ElementName = "pd_referencia")]
        public String Referencia { get; set; }

        [XmlElement(ElementName = "pd_unid")]
        public String UnidadeMedida { get; set; }

        /// <summary>
        /// This member has no XmlElement attribute, so unlike the others it maps to an element
        /// named Descricao.
        /// </summary>
        public String Descricao { get; set; }
    }

    [XmlRoot(ElementName = "TDSProdutos", Namespace = "http://tempuri.org/TDSProdutos.xsd")]
    public class ListaProdutosDN
    {
        public ListaProdutosDN()
        {
            ListaProdutos = new List<ProdutoDN>();
        }

        [XmlElement(ElementName = "ger_pd")]
        public List<ProdutoDN> ListaProdutos { get; set; }        
    }

    [XmlRoot("ConsultaProdutoInfoEstoque")]
    public class ProdutoEstoqueDN
    {
        [XmlElement(ElementName = "pd_cd")]
        public String CodigoProduto { get; set; }

        [XmlElement(ElementName = "est_cd")]
        public String CodigoEstoque { get; set; }

        /// <summary>
        /// XmlSerializer reads this value culture-invariantly, so it uses a dot as the decimal
        /// separator, as in 12.5, whatever the current culture.
        /// </summary>
        [XmlElement(ElementName = "pd_qt")]
        public Decimal Quantidade { get; set; }        
    }

    [XmlRoot(ElementName = "TDSConsultaEstoque", Namespace = "http://tempuri.org/TDSConsultaEstoque.xsd")]
    public class ListaProdutoEstoqueDN
    {
        public ListaProdutoEstoqueDN()
        {
            ListaProdutoEstoque = new List<ProdutoEstoqueDN>();
        }

        [XmlElement(ElementName = "ConsultaProdutoInfoEstoque")]
        public List<ProdutoEstoqueDN> ListaProdutoEstoque { get; set; }
    }



}
