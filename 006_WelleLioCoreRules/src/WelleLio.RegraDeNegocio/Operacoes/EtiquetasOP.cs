/*
 * Fills a label template's placeholders with stock-address or product data and sends the resulting
 * text to a printer. Each method rejects a null label or null subject, copies the template source,
 * then walks the label's parameters and replaces that parameter's token with a value chosen by its
 * type. Parameter types with no matching case are skipped, so their tokens stay in the printed
 * text. The label's own Codigo_Fonte is never reassigned, so the same label can be printed again.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Util;
using WelleLio.RegraDeNegocio.Regras.Logistica;
using System;
using System.Linq;

namespace WelleLio.RegraDeNegocio.Operacoes
{
    public class EtiquetasOP
    {
        private IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
     

        public void ImprimirEtiquetaEndereco(GER_Etiqueta etiqueta, LGT_Endereco_Estoque enderecoEstoque, GER_Impressora impressora)
        {
            if (etiqueta == null)
                throw new RegraDeNegocioException("Etiqueta não selecionada");

            if (enderecoEstoque == null)
                throw new RegraDeNegocioException("Endereço de estoque inválido");

            string codFonte = etiqueta.Codigo_Fonte;

            foreach (var parametro in etiqueta.Parametros)
            {
                // For a parameter with Sequencia 3 this builds "<parametro3>", and Replace swaps
                // every occurrence in the text. The closing bracket keeps "<parametro1>" from
                // matching inside "<parametro10>".
                string valorParametro = string.Format("<parametro{0}>", parametro.Sequencia);
                switch (parametro.Tipo_Parametro)
                {
                    case TipoParametroEtiqueta.CodigoEnderecoEstoque:
                        codFonte = codFonte.Replace(valorParametro, enderecoEstoque.Codigo);
                        break;
                    case TipoParametroEtiqueta.DataHora:
                        // Uses the local clock at print time, with a two-digit year and a 24-hour
                        // clock, for example "05/03/24 14:07".
                        codFonte = codFonte.Replace(valorParametro, DateTime.Now.ToString("dd/MM/yy HH:mm"));
                        break;
                }
            }

            // The text is sent unchanged to the printer's Caminho, so it must already be in the
            // printer's own command language.
            RawPrinterHelper.SendStringToPrinter(impressora.Caminho, codFonte);
        }

        public  void ImprimirEtiquetaProduto(GER_Etiqueta etiqueta, LGT_Produto produto,GER_Impressora impressora) 
        {
            if (etiqueta == null)
                throw new RegraDeNegocioException("Etiqueta não selecionada");

            if (produto == null)
                throw new RegraDeNegocioException("Produto inválido");

            string codFonte = etiqueta.Codigo_Fonte;
            

            foreach (var parametro in etiqueta.Parametros)
            {
                string valorParametro = string.Format("<parametro{0}>",parametro.Sequencia);
                switch (parametro.Tipo_Parametro)
                {
                    case TipoParametroEtiqueta.CodigoProduto:
                        // The barcode comes from ProdutoRN rather than from a field on the
                        // product.
                        string codBarras = ProdutoRN.RetornarCodigoBarrasProduto(produto);
                        codFonte = codFonte.Replace(valorParametro, codBarras);
                        break;
                    case TipoParametroEtiqueta.ReferenciaProduto:
                        // Spaces are removed from the reference, so "AB 12" prints as "AB12".
                        codFonte = codFonte.Replace(valorParametro, produto.Referencia.Replace(" ",""));
                        break;
                    case TipoParametroEtiqueta.CodigoEnderecoEstoque:
                        // Starts empty so that, when no stock address is found, the token is
                        // removed rather than printed literally.
                        string endereco = String.Empty;
                        var enderecoEstoque = ProdutoRN.RetornaEnderecoEstoqueProduto(produto);
                        if(enderecoEstoque != null )
                            endereco = enderecoEstoque.Codigo;
                        codFonte = codFonte.Replace(valorParametro, endereco);
                        break;
                    case TipoParametroEtiqueta.DescricaoProduto:
                        string codDesc = produto.Descricao;
                        // Drops the reference from the description, so "Camisa ABC12 azul" with
                        // reference "ABC12" becomes "Camisa  azul", keeping both spaces.
                        if (!string.IsNullOrEmpty(produto.Referencia) && produto.Descricao.Contains(produto.Referencia))
                        {
                            codDesc = produto.Descricao.Replace(produto.Referencia, "");                          
                        }
                        codFonte = codFonte.Replace(valorParametro, codDesc);
                        break;
                    case TipoParametroEtiqueta.DataHora:
                        codFonte = codFonte.Replace(valorParametro, DateTime.Now.ToString("dd/MM/yy HH:mm"));
                        break;
                }
            }
            RawPrinterHelper.SendStringToPrinter(impressora.Caminho, codFonte);
        }
    }
}
