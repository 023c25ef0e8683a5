/*
 * Collects outgoing invoices of one company issued after a given time and turns each qualifying
 * invoice into one PedidoModel order. Invoices with operation 17 are mapped directly, and their
 * items come from the invoice items. Invoices with the other three accepted operations are used
 * only when their Codigo_Pedido finds an order in the same company. In that case the order and its
 * items supply the data, while the invoice supplies the number, series and emission time. Every
 * lookup runs on the one session opened here, which is closed with its factory before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;
using WelleLio.Integracao.Models;
using WelleLio.Framework.Util;
using QUAVOVEX.Dominio.Entidade;

namespace WelleLio.Integracao.QUAVOVEX
{
    public class NotaFiscalSaidaIntegracaoQUAVOVEX
    {
        public static List<PedidoModel> ListarNotasFiscaisSaida(string nomeConexao, DateTime pDataConsulta, string codigoIntegracaoFilial)
        {
            if (string.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            #region Empresa
            int codigoEmpresa = 0;
            // If the code is not numeric, codigoEmpresa stays 0 and the query below filters on
            // company code 0.
            int.TryParse(codigoIntegracaoFilial, out codigoEmpresa);
            #endregion

            ISessionFactory sessionFactory = CreateSessionFactory(nomeConexao, TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();

            // Only operations 1, 17, 19 and 26 are loaded, and the strict greater-than with
            // ascending emission order lets the last returned time serve as the next
            // pDataConsulta.
            List<QUAVOVEX_Nota_Fiscal_Saida> lstNotaFiscalSaida = session.Query<QUAVOVEX_Nota_Fiscal_Saida>().Where(x => x.Data_Hora_Emissao > pDataConsulta && (x.Operacao == 1 || x.Operacao == 17 || x.Operacao == 19 || x.Operacao == 26) && x.Empresa.Codigo == codigoEmpresa).OrderBy(x => x.Data_Hora_Emissao).ToList();
            FileLog.GravarLog("Notas: "+ lstNotaFiscalSaida.Count);

            List<PedidoModel> lstRetorno = new List<PedidoModel>();

            foreach (var notaFiscal in lstNotaFiscalSaida)
            {
                if (notaFiscal.Operacao == 17)//PEDIDO
                {
                    PedidoModel model = new PedidoModel();

                    // For these invoices the order code and the note number are both the invoice's
                    // Controle value.
                    model.CodigoPedido = notaFiscal.Controle.ToString();
                    if (notaFiscal.Vendedor != null)
                    {
                        model.CodigoFuncionario = notaFiscal.Vendedor.Nome;
                        model.Vendedor = notaFiscal.Vendedor.Nome_Completo;
                    }

                    model.DataHoraPedido = notaFiscal.Data_Hora_Emissao;
                    model.NumeroNota = notaFiscal.Controle.ToString();
                    model.DataHoraEmissaoNota = notaFiscal.Data_Hora_Emissao;
                    model.SerieNota = notaFiscal.Serie;

                    if (notaFiscal.Empresa != null)
                    {
                        model.CodigoIntegracaoEmpresa = notaFiscal.Empresa.Codigo.ToString();
                    }
                    
                    #region Itens

                    List<QUAVOVEX_Nota_Fiscal_Saida_Item> lstItensPedido = session.Query<QUAVOVEX_Nota_Fiscal_Saida_Item>().Where(x => x.Nota_Fiscal_Saida == notaFiscal).ToList();
                    foreach (var pedidoItem in lstItensPedido)
                    {
                        PedidoItemModel modelItem = new PedidoItemModel();
                        modelItem.CodigoProduto = pedidoItem.Produto_Fornecedor.Produto.Codigo;
                        modelItem.Quantidade = pedidoItem.Quantidade;
                        // The item id joins Controle, Serie and the product-supplier code with
                        // dashes; for example, Controle 1500, Serie "1" and code 42 give
                        // "1500-1-42".
                        modelItem.IdPedidoItem = pedidoItem.Nota_Fiscal_Saida.Controle+"-"+ pedidoItem.Nota_Fiscal_Saida.Serie+"-"+pedidoItem.Produto_Fornecedor.Codigo;
                        model.Itens.Add(modelItem);
                    }
                    #endregion
                    lstRetorno.Add(model);
                }
                else
                {
                    // An invoice with no Codigo_Pedido, or whose code matches no order of the same
                    // company, produces no model and is dropped without any log.
                    if(!string.IsNullOrEmpty(notaFiscal.Codigo_Pedido))
                    {
                        QUAVOVEX_Pedido pedido = session.Query<QUAVOVEX_Pedido>().Where(x => x.Empresa == notaFiscal.Empresa && x.Codigo == notaFiscal.Codigo_Pedido).FirstOrDefault();
                        if(pedido != null)
                        {
                            PedidoModel model = new PedidoModel();

                            // NotaDePedido is set only on this path, and it marks models built
                            // from a linked order rather than from the invoice itself.
                            model.NotaDePedido = true;
                            model.CodigoPedido = pedido.Codigo;
                            model.CodigoFuncionario = pedido.Usuario_Vendedor.Nome;
                            model.Vendedor = pedido.Usuario_Vendedor.Nome_Completo;
                            // On this path the order time comes from the order's release date, not
                            // from the invoice.
                            model.DataHoraPedido = pedido.Data_Liberacao;
                            model.NumeroNota = notaFiscal.Controle.ToString();
                            model.DataHoraEmissaoNota = notaFiscal.Data_Hora_Emissao;
                            model.SerieNota = notaFiscal.Serie;

                            if (notaFiscal.Empresa != null)
                            {
                                model.CodigoIntegracaoEmpresa = notaFiscal.Empresa.Codigo.ToString();
                            }

                            #region Itens
                            List<QUAVOVEX_Pedido_Item> lstPedidoItem = session.Query<QUAVOVEX_Pedido_Item>().Where(x => x.Pedido == pedido).OrderBy(x => x.Sequencia).ToList();

                            foreach (var pedidoItem in lstPedidoItem)
                            {
                                PedidoItemModel modelItem = new PedidoItemModel();
                                modelItem.CodigoProduto = pedidoItem.Produto_Fonecedor.Produto.Codigo;
                                modelItem.Quantidade = pedidoItem.Quantidade;
                                // On this path the id is the order code plus the item sequence;
                                // for example, order "P10" item 3 gives "P10-3", the same form
                                // PedidoIntegracaoQUAVOVEX.ListarPedidos produces.
                                modelItem.IdPedidoItem = pedido.Codigo + "-" + pedidoItem.Sequencia.ToString();
                                model.Itens.Add(modelItem);
                            }
                            #endregion

                            lstRetorno.Add(model);
                        }
                    }
                }               
            }

            session.Close(); session.Dispose();
            sessionFactory.Close(); sessionFactory.Dispose();

            return lstRetorno;
        }
    }
}
