/*
 * Loads outgoing invoices emitted since the query date and reshapes each one as a PedidoModel with
 * its items. A session factory and session are created and torn down inside the call. The invoice
 * list is fetched and its count logged first. Items are then queried per invoice on the same open
 * session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelleLio.Integracao.Models;
using WelleLio.Framework.Repositorio.Config;
using Selnelin.Dominio.Entidades;
using WelleLio.Framework.Util;

using NHibernate.Linq;

namespace WelleLio.Integracao.SelneLin.Integradores
{
    public class NotaFiscalSaidaIntegracaoDN
    {
        public static List<PedidoModel> ListarNotasFiscaisSaida(string nomeConexao,DateTime pDataConsulta)
        {
            var sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            var session = sessionFactory.OpenSession();

            // pDataConsulta.Date is taken as that day's midnight, so every invoice emitted on that
            // day is included; results come back oldest emission first.
            var listaNS = session.Query<DLR_Nota_Fiscal_Saida>()
                                  .Where(x => x.Data_Emissao >= pDataConsulta.Date
                                           && x.Codigo_Natureza == "TS01"
                                           && x.Tipo_Estoque == "PE") //Não importar requisições de VRF 
                                  .OrderBy(x => x.Data_Emissao)
                                  .ToList();

            FileLog.GravarLog("Notas Saída: " + listaNS.Count);


            var listaPedido = new List<PedidoModel>();
            foreach (var notaFiscal in listaNS)
            {
                var pedido = new PedidoModel();

                // Without a Vendedor, CodigoFuncionario and Vendedor keep the model's defaults.
                if (notaFiscal.Vendedor != null)
                {
                    pedido.CodigoFuncionario = notaFiscal.Vendedor.Codigo;
                    pedido.Vendedor = notaFiscal.Vendedor.Nome;
                }
                
                pedido.NumeroNota = notaFiscal.Numero_Nota_Fiscal;
                pedido.SerieNota = notaFiscal.Serie_Nota_Fiscal;
                // The order code is number plus series, e.g. NF_Nr 123 with series 1 gives
                // "123-1".
                pedido.CodigoPedido = notaFiscal.NF_Nr + "-" + notaFiscal.Serie_Nota_Fiscal;
                // The order time and the note emission time are both set from Data_Emissao, so
                // they are equal for every model built here.
                pedido.DataHoraPedido = notaFiscal.Data_Emissao;
                pedido.DataHoraEmissaoNota = notaFiscal.Data_Emissao;
                pedido.Observacao = notaFiscal.Observacao;


                var listaNSI = session.Query<DLR_Nota_Fiscal_Saida_Item>()
                                          .Where(x => x.Nota_Fiscal_Saida == notaFiscal)
                                          .ToList();
                foreach (var item in listaNSI)
                {
                    var pedidoItem = new PedidoItemModel();
                    pedidoItem.CodigoProduto = item.Produto.Codigo_Produto.Trim();
                    pedidoItem.Quantidade = item.Quantidade;
                    // The item id joins Numero_Nota_Fiscal, the series and the untrimmed product
                    // code, e.g. "456-1-ABC"; unlike CodigoPedido, it uses Numero_Nota_Fiscal
                    // rather than NF_Nr.
                    pedidoItem.IdPedidoItem = item.Nota_Fiscal_Saida.Numero_Nota_Fiscal + "-" + item.Nota_Fiscal_Saida.Serie_Nota_Fiscal + "-" + item.Produto.Codigo_Produto.ToString();
                    pedido.Itens.Add(pedidoItem);
                }

                listaPedido.Add(pedido);
            }

            session.Close();
            session.Dispose();

            sessionFactory.Close();
            sessionFactory.Dispose();

            return listaPedido;
        }

    }
}
