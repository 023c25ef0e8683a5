/*
 * Collects material requisitions made since the query date in two passes on one session. Cancelled
 * rows and rows whose Via_Requisicao is not above zero are excluded. A grouped projection first
 * yields one RequisicaoMaterialModel per distinct pair of requisition and service order number.
 * Then, for each of those, the requisition's rows are loaded again and appended as products. The
 * session and factory are closed after both passes, and then the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selnelin.Dominio.Entidades;
using WelleLio.Framework.Repositorio.Config;
using NHibernate.Linq;
using WelleLio.Framework.Util;
using NHibernate.Criterion;
using NHibernate.Transform;
using WelleLio.Integracao.Models;

namespace WelleLio.Integracao.SelneLin.Integradores
{
    public class OrdemServicoIntegracaoDN
    {
        public static List<RequisicaoMaterialModel> ListarRequisicaoMaterial(string nomeConexao, DateTime pDataConsulta)
        {
            var sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            var session = sessionFactory.OpenSession();
            // Empties the session's first-level cache before any query runs.
            session.Clear();

            DateTime pData = pDataConsulta.Date;

            // Never dereferenced; it only lets the WithAlias lambdas name the target properties
            // for AliasToBean.
            RequisicaoMaterialModel model = null;
            // Grouping by both columns makes a requisition appear once per service order it spans;
            // AliasToBean fills NumeroRequisicao and NumeroOrdemServico by those alias names.
            var listaRequisicoes = session.QueryOver<DLR_Ordem_Servico_Requisicao_Material>()
                                        .Where(x => x.Data_Requisicao >= pData
                                                      && x.Via_Requisicao > 0
                                                      && x.Funcionario_Cancelamento == null)                                      
                                        .SelectList(l => l
                                            .SelectGroup(x => x.Numero_Requisicao).WithAlias(() => model.NumeroRequisicao)
                                            .SelectGroup(x => x.Numero_Ordem_Servico).WithAlias(() => model.NumeroOrdemServico))
                                        .OrderBy(x => x.Numero_Requisicao).Asc
                                       .TransformUsing(Transformers.AliasToBean<RequisicaoMaterialModel>())
                                       .List<RequisicaoMaterialModel>();




            foreach (var requisicao in listaRequisicoes)
            {
                //Busca os produtos da requisição
                var listaRequisicaoProdutos = session.Query<DLR_Ordem_Servico_Requisicao_Material>()
                                                      .Where(x => x.Numero_Requisicao == requisicao.NumeroRequisicao && x.Via_Requisicao > 0 && x.Funcionario_Cancelamento == null)
                                                      .OrderBy(x => x.Data_Requisicao)
                                                      .ThenBy(x => x.Hora_Requisicao)
                                                      .ToList();

                foreach (var produto in listaRequisicaoProdutos)
                {
                    var produtoRequisicaoMaterialModel = new ProdutoRequisicaoMaterialModel();

                    produtoRequisicaoMaterialModel.NumeroRequisicao = produto.Numero_Requisicao;
                    produtoRequisicaoMaterialModel.CodigoProduto = produto.Produto.Codigo_Produto;
                    produtoRequisicaoMaterialModel.NumeroOrdemServico = produto.Numero_Ordem_Servico;
                    // Hora_Requisicao is taken as seconds after midnight, e.g. 3600 turns the date
                    // into 01:00 of that day.
                    produtoRequisicaoMaterialModel.DataHoraRequisicao = produto.Data_Requisicao.Add(TimeSpan.FromSeconds(produto.Hora_Requisicao));
                    produtoRequisicaoMaterialModel.QuantidadeRequisicao = produto.Quantidade_Requisicao;

                    requisicao.Produtos.Add(produtoRequisicaoMaterialModel);

                    // Overwritten on each row, so the last row in date and time order that has a
                    // registering employee sets Vendedor.
                    if (produto.Funcionario_Cadastro != null)
                    {
                        requisicao.Vendedor = produto.Funcionario_Cadastro.Nome;
                    }
                }


            }

            session.Close();
            session.Dispose();

            sessionFactory.Close();
            sessionFactory.Dispose();

            // Copies the IList returned by QueryOver into a List.
            return listaRequisicoes.ToList();
        }

    }
}
