/*
 * Builds PedidoModel objects for orders touched since the query date. An order counts if it was
 * invoiced since then, dated since then and printed, or has an item altered since then. Matching
 * item rows are fetched in one query ordered by order code, and each distinct order becomes one
 * model. Its items, seller name and date are loaded with further queries on the same session. The
 * session and factory are closed before the list is returned.
 */
using Selnelin.Dominio.Entidades;
using WelleLio.Framework.Repositorio.Config;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using WelleLio.Integracao.Models;

namespace WelleLio.Integracao.SelneLin.Integradores
{
    public class PedidoIntegracaoDN
    {
        public static List<PedidoModel> ListarPedidos(string nomeConexao, DateTime pDataConsulta)
        {
            var sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            var session = sessionFactory.OpenSession();

            DateTime pData = pDataConsulta.Date;

            // && binds tighter than ||, so the first clause requires a Nota_Saida and checks its
            // emission date; the three conditions are alternatives.
            var listaPedidoItem = session.Query<DLR_Pedido_Item>()
                                         .Where(x => x.Pedido.Nota_Saida != null && x.Pedido.Nota_Saida.Data_Emissao >= pData
                                                     || (x.Pedido.Data_Pedido >= pData && x.Pedido.Impresso == "S")
                                                     || x.Data_Alteracao >= pData
                                                     )
                                         .OrderBy(x => x.Pedido.Codigo_Pedido)
                                         .ToList();

            var listaPedido = new List<PedidoModel>();
            foreach (var pedidoItem in listaPedidoItem)
            {
                // Several matched rows can belong to one order, so the list built so far is
                // scanned by trimmed order code and employee code, and only the first row of an
                // order produces a model.
                var modelPedido = listaPedido.Where(x => x.CodigoPedido == pedidoItem.Pedido.Codigo_Pedido.Trim() && x.CodigoFuncionario == pedidoItem.Pedido.Codigo_Funcionario.Trim())
                                             .FirstOrDefault();
                if (modelPedido == null)
                {
                    modelPedido = new PedidoModel();

                    modelPedido.CodigoFuncionario = pedidoItem.Pedido.Codigo_Funcionario.Trim();
                    modelPedido.CodigoPedido = pedidoItem.Pedido.Codigo_Pedido.Trim();

                    modelPedido.Observacao = pedidoItem.Pedido.Observacao_Interna;

                    if (pedidoItem.Pedido.Nota_Saida != null)
                    {
                        modelPedido.NumeroNota = pedidoItem.Pedido.Nota_Saida.Numero_Nota_Fiscal;
                        modelPedido.DataHoraEmissaoNota = pedidoItem.Pedido.Nota_Saida.Data_Emissao;
                    }

                    // Looked up by the untrimmed employee code; when none is found, Vendedor stays
                    // unset.
                    var funcionario = session.Query<DLR_Funcionario>()
                                             .Where(x => x.Codigo == pedidoItem.Pedido.Codigo_Funcionario)
                                             .FirstOrDefault();
                    if (funcionario != null)
                    {
                        modelPedido.Vendedor = funcionario.Nome;
                    }

                    // Hora_Pedido counts seconds after midnight, e.g. 45000 adds 12:30 to
                    // Data_Pedido.
                    TimeSpan tsTimeSpan = TimeSpan.FromSeconds(pedidoItem.Pedido.Hora_Pedido);
                    modelPedido.DataHoraPedido = pedidoItem.Pedido.Data_Pedido.Add(tsTimeSpan);

                    // All items of the order are loaded here, not only the rows that matched the
                    // date filter.
                    var pedidosItensDN = session.Query<DLR_Pedido_Item>()
                                                .Where(x => x.Pedido == pedidoItem.Pedido)
                                                .ToList();
                    foreach (var itemDN in pedidosItensDN)
                    {
                        //quando a quantidade do item do pedido é zero não é importada.
                        //redução da carga de itens importados que nao serao utilizados
                        if(itemDN.Quantidade <= 0)
                        {
                            continue;
                        }

                        var itemModel = new PedidoItemModel();

                        itemModel.CodigoProduto = itemDN.Produto.Codigo_Produto.Trim();
                        itemModel.Quantidade = itemDN.Quantidade;

                        // The numeric item id becomes the item key as text.
                        itemModel.IdPedidoItem = itemDN.Id_Pedido_Item.ToString();

                        modelPedido.Itens.Add(itemModel);
                    }

                    listaPedido.Add(modelPedido);
                }
            }

            session.Close();
            session.Dispose();

            sessionFactory.Close();
            sessionFactory.Dispose();

            return listaPedido;
        }
    }
}
