/*
 * Lists the orders of one company released after a given time, restricted to types "M" and "V", as
 * PedidoModel objects with their items. For each order, one extra query looks up a matching
 * outgoing invoice and another loads the items. All of these queries run on a single session,
 * which is closed with its factory after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;
using WelleLio.Integracao.Models;
using QUAVOVEX.Dominio.Entidade;

namespace WelleLio.Integracao.QUAVOVEX
{
    public class PedidoIntegracaoQUAVOVEX
    {
        public static List<PedidoModel> ListarPedidos(string nomeConexao, DateTime pDataConsulta, string codigoIntegracaoFilial)
        {
            if (string.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            #region Empresa
            int codigoEmpresa = 0;
            // A non-numeric code leaves codigoEmpresa at 0, so the query filters on company code
            // 0.
            int.TryParse(codigoIntegracaoFilial, out codigoEmpresa);
            #endregion

            ISessionFactory sessionFactory = CreateSessionFactory(nomeConexao, TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();

            // The strict greater-than on Data_Liberacao with ascending order lets the last order's
            // release time be passed back as the next pDataConsulta.
            List<QUAVOVEX_Pedido> lstPedidos = session.Query<QUAVOVEX_Pedido>().Where(x => x.Data_Liberacao > pDataConsulta && (x.Tipo == "M" || x.Tipo == "V") && x.Empresa.Codigo == codigoEmpresa).OrderBy(x => x.Data_Liberacao).ToList();
            List<PedidoModel> lstRetorno = new List<PedidoModel>();

            foreach (var pedido in lstPedidos)
            {
                PedidoModel model = new PedidoModel();

                model.CodigoPedido = pedido.Codigo;
                model.CodigoFuncionario = pedido.Usuario_Vendedor.Nome;
                model.Vendedor = pedido.Usuario_Vendedor.Nome_Completo;
                model.DataHoraPedido = pedido.Data_Liberacao;

                // Only the first invoice that shares the order code and company is used, and when
                // there is none the note number, series and emission time stay unset.
                QUAVOVEX_Nota_Fiscal_Saida nota = session.Query<QUAVOVEX_Nota_Fiscal_Saida>().Where(x => x.Codigo_Pedido == pedido.Codigo && x.Empresa == pedido.Empresa).FirstOrDefault();
                if (nota != null)
                {
                    model.NumeroNota = nota.Controle.ToString();
                    model.DataHoraEmissaoNota = nota.Data_Hora_Emissao;
                    model.SerieNota = nota.Serie;
                }

				#region Itens
				List<QUAVOVEX_Pedido_Item> lstPedidoItem = session.Query<QUAVOVEX_Pedido_Item>().Where(x => x.Pedido == pedido).OrderBy(x => x.Sequencia).ToList();

                foreach (var pedidoItem in lstPedidoItem)
                {
                    PedidoItemModel modelItem = new PedidoItemModel();
                    modelItem.CodigoProduto = pedidoItem.Produto_Fonecedor.Produto.Codigo;
                    modelItem.Quantidade = pedidoItem.Quantidade;
                    // The item id joins the order code and the sequence with a dash; for example,
                    // order "P10" item 3 gives "P10-3".
                    modelItem.IdPedidoItem = pedido.Codigo+"-"+pedidoItem.Sequencia.ToString();
                    model.Itens.Add(modelItem);
                }
                #endregion

                lstRetorno.Add(model);
            }

            session.Close(); session.Dispose();
            sessionFactory.Close(); sessionFactory.Dispose();

            return lstRetorno;
        }
    }
}
