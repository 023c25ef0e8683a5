/*
 * Maps the stock-list XML reply onto objects for XmlSerializer. ListaEstoqueDN is the TDSEstoque
 * root, and each repeated tab_est child becomes one EstoqueDN.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WelleLio.Integracao.SelneLin.Models
{
    [XmlRoot(ElementName = "tab_est")]
    public class EstoqueDN
    {
        /// <summary>
        /// These have no XmlElement attribute, so the serializer maps them to elements named Codigo
        /// and Descricao.
        /// </summary>
        public String Codigo { get; set; }
        public String Descricao { get; set; }
    }

    [XmlRoot(ElementName = "TDSEstoque", Namespace = "http://tempuri.org/TDSEstoque.xsd")]
    public class ListaEstoqueDN
    {
        public ListaEstoqueDN()
        {
            ListaEstoque = new List<EstoqueDN>();
        }

        /// <summary>
        /// Using XmlElement rather than XmlArray puts the tab_est items directly under the root,
        /// with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "tab_est")]
        public List<EstoqueDN> ListaEstoque {get;set;}        
    }
    
    
}
