/*
 * Lists the material requisitions of one company made after a given time, each with the products
 * requested. A grouped projection first yields one model per distinct pair of requisition number
 * and service-order number. Then, for each model, every requisition row with that number is loaded
 * and mapped into a product line. Both queries share one session, which is closed with its factory
 * at the end.
 */
using WelleLio.Integracao.Models;
using QUAVOVEX.Dominio.Entidade;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;

namespace WelleLio.Integracao.QUAVOVEX
{
    public class OrdemServicoIntegracaoQUAVOVEX
    {
        public static List<RequisicaoMaterialModel> ListarRequisicaoMaterial(string nomeConexao, DateTime pDataConsulta, string codigoIntegracaoFilial)
        {
            if (string.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            #region Empresa
            int codigoEmpresa = 0;
            int.TryParse(codigoIntegracaoFilial, out codigoEmpresa);
            #endregion

            ISessionFactory sessionFactory = CreateSessionFactory(nomeConexao, TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();
            // This variable is used only inside the WithAlias lambdas, which NHibernate reads for
            // the property name without evaluating them, so its null value is never dereferenced.
            RequisicaoMaterialModel model = null;

            #region Requisição Material

            // Grouping by Requisicao and Numero_Os collapses the per-product rows into one entry
            // per pair, and AliasToBean fills only the two Int properties named by the aliases.
            IList<RequisicaoMaterialModel> lstRequisicao = session.QueryOver<QUAVOVEX_Requisicao>()
                .Where(x => x.Data_Hora_Requisicao > pDataConsulta && x.Empresa.Codigo == codigoEmpresa)
                .SelectList(l => l
                .SelectGroup(x => x.Requisicao).WithAlias(() => model.NumeroRequisicaoInt)
                .SelectGroup(x => x.Numero_Os).WithAlias(() => model.NumeroOrdemServicoInt)
                ).OrderBy(x => x.Requisicao).Asc.TransformUsing(NHibernate.Transform.Transformers.AliasToBean<RequisicaoMaterialModel>()).List<RequisicaoMaterialModel>();

            #endregion

            #region Produtos Requisição Material

            foreach (var requisicao in lstRequisicao)
            {
                // The projection does not set the string numbers, so they are derived from the
                // projected ints; for example, 123 becomes "123".
                requisicao.NumeroRequisicao = requisicao.NumeroRequisicaoInt + "";
                requisicao.NumeroOrdemServico = requisicao.NumeroOrdemServicoInt + "";

                // This query matches on the requisition number alone, without the date or company
                // filter used in the grouping query.
                List<QUAVOVEX_Requisicao> lstRequisicaoItem = session.Query<QUAVOVEX_Requisicao>().Where(x=>x.Requisicao ==  requisicao.NumeroRequisicaoInt).OrderBy(x => x.Data_Hora_Requisicao).ToList();
                foreach (var requisicaoItem in lstRequisicaoItem)
                {
                    ProdutoRequisicaoMaterialModel modelItem = new ProdutoRequisicaoMaterialModel();

                    modelItem.NumeroRequisicao = requisicaoItem.Requisicao.ToString();
                    modelItem.CodigoProduto = requisicaoItem.Produto_Fornecedor.Produto.Codigo;
                    modelItem.NumeroOrdemServico = requisicaoItem.Numero_Os.ToString();
                    modelItem.DataHoraRequisicao = requisicaoItem.Data_Hora_Requisicao;
                    modelItem.QuantidadeRequisicao = requisicaoItem.Quantidade;

                    if(requisicaoItem.Usuario_Vendedor != null)
                    {
                        modelItem.Vendedor = requisicaoItem.Usuario_Vendedor.Nome_Completo;
                    }
                  
                    requisicao.Produtos.Add(modelItem);
                }               
            }
            #endregion

            session.Close(); session.Dispose();
            sessionFactory.Close(); sessionFactory.Dispose();

            return lstRequisicao.ToList();
        }
    }
}
