/*
 * Reads products and stock quantities for one company out of a QUAVOVEX database through
 * NHibernate and copies them into the Models classes. Each public static method builds its own
 * session factory and session from the named connection, runs its query, copies or projects the
 * rows, then closes the session and the factory before returning, so nothing is kept between
 * calls. Each method that takes a branch code rejects null or empty input and parses it into the
 * Int32 company code that filters its queries. The stock queries join Locacao to Cadastro_Locacao,
 * Local_Estoque and Empresa, and keep only locals whose Principal equals "S".
 */
using WelleLio.Framework.Repositorio.Config;
using WelleLio.Integracao.Models;
using QUAVOVEX.Dominio.Entidade;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.Integracao.QUAVOVEX
{
    /// <summary>
    /// Every member is static and no fields are shared, so calls may come in any order.
    /// </summary>
    public class ProdutoIntegracaoQUAVOVEX
    {
        /// <summary>
        /// Looks up one product by its exact code and copies it into a ProdutoModel with its text
        /// fields trimmed, or returns null when no row matches.
        /// </summary>
        public static ProdutoModel RetornaProduto(String nomeConexao, String produtoCodigo)
        {
            // A new session factory is built on each call from nomeConexao and the QUAVOVEX
            // database type, and it is released before the method returns.
            ISessionFactory sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();
            // FirstOrDefault runs the query at once and yields null when nothing matches; if
            // several rows share the code, only the first is used.
            var produto = session.Query<QUAVOVEX_Produto>().Where(x => x.Codigo == produtoCodigo).FirstOrDefault();

            // This early return must release the session and the factory itself, because it skips
            // the cleanup at the end.
            if (produto == null)
            {
                session.Close();
                session.Dispose();
                sessionFactory.Close();
                sessionFactory.Dispose();
                return null;
            }

            // Referencia gets the same trimmed code as CodigoProduto, and both date fields stay
            // null.
            ProdutoModel model = new ProdutoModel();
            model.CodigoProduto = produto.Codigo.Trim();
            // Descricao stays null when the stored description is null or empty, because Trim
            // cannot be called on null.
            if (!String.IsNullOrEmpty(produto.Descricao))
            {
                model.Descricao = produto.Descricao.Trim();
            }
            model.Referencia = produto.Codigo.Trim();
            model.UnidadeMedida = produto.Unidade.Trim();
                           
            // The session is closed before the factory that created it, the reverse of the order
            // in which they were opened.
            session.Close();
            session.Dispose();
            sessionFactory.Close();
            sessionFactory.Dispose();

            return model;
        }
        /// <summary>
        /// Lists products of type "E" with a non-null description whose cost row for the company
        /// was inserted or updated after dataUltimaImportacao. One ProdutoModel is added per
        /// matching cost row, and rows that point to the same product are not merged.
        /// </summary>
        public static List<ProdutoModel> ListarProdutos(String nomeConexao, DateTime dataUltimaImportacao, String codigoIntegracaoFilial)
        {
            // A null or empty branch code throws before any connection is opened.
            if (String.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            // If the code is not numeric, TryParse leaves codigoEmpresa at 0, so the query filters
            // on company 0 instead of failing; "12" gives 12, "12A" gives 0.
            Int32 codigoEmpresa = 0;
            Int32.TryParse(codigoIntegracaoFilial, out codigoEmpresa);

            ISessionFactory sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();

            // Both date tests are strict, so a row changed exactly at dataUltimaImportacao is not
            // returned. The query is only built here; it goes to the database when the foreach
            // enumerates it.
            var query = session.Query<QUAVOVEX_Produto_Custo>().Where(x => (x.Data_Hora_Atualizacao > dataUltimaImportacao ||
                                                                       x.Data_Hora_Inclusao > dataUltimaImportacao) && 
                                                                       x.Empresa.Codigo == codigoEmpresa &&
                                                                       x.Produto_Fornecedor.Produto.Tipo == "E" &&
                                                                       x.Produto_Fornecedor.Produto.Descricao != null)
                                                         .OrderBy(x => x.Data_Hora_Atualizacao != null ? x.Data_Hora_Atualizacao : (DateTime?)DateTime.MinValue).ThenBy(x => x.Data_Hora_Inclusao);
            // The ordering maps a null Data_Hora_Atualizacao to DateTime.MinValue, so rows that
            // were never updated sort first, and ties fall back to Data_Hora_Inclusao; rows
            // (update null, insert 10:00), (09:00, 08:00) and (null, 07:00) come out as (null,
            // 07:00), (null, 10:00), (09:00, 08:00).
            List<ProdutoModel> itens = new List<ProdutoModel>();
            // Enumerating here runs the query, so this loop must finish before the session is
            // closed below. Unlike in RetornaProduto, the values are copied without Trim.
            foreach (var item in query)
            {
                ProdutoModel model = new ProdutoModel();

                model.CodigoProduto = item.Produto_Fornecedor.Produto.Codigo;
                model.Descricao = item.Produto_Fornecedor.Produto.Descricao;
                model.Referencia = item.Produto_Fornecedor.Produto.Codigo;
                model.UnidadeMedida = item.Produto_Fornecedor.Produto.Unidade;
                // Both timestamps come from the cost row, not from the product row.
                model.DataHoraCadastro = item.Data_Hora_Inclusao;
                model.DataHoraAlteracao = item.Data_Hora_Atualizacao;
                
                itens.Add(model);
            }

            // The list is already filled, so closing the session does not touch the returned
            // models.
            session.Close();
            sessionFactory.Close();

            return itens;
        }
        /// <summary>
        /// Lists the locations of the company's principal stock locals as EstoqueModel rows, taken
        /// straight from the projection with no de-duplication.
        /// </summary>
        public static List<EstoqueModel> ListarEstoques(String nomeConexao, DateTime dataUltimaAtualizacao, String codigoIntegracaoFilial)
        {
            if (String.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            // As in ListarProdutos, a non-numeric branch code parses to 0 and filters on company
            // 0.
            Int32 codigoEmpresa = 0;
            Int32.TryParse(codigoIntegracaoFilial, out codigoEmpresa);

            ISessionFactory sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();
            session.Clear();

            // These alias variables are never assigned; QueryOver only reads them as expression
            // markers that name each joined table, and model plays the same role in naming the
            // target properties for WithAlias.
            QUAVOVEX_Cadastro_Locacao aliasCadastroLocacao = null;
            QUAVOVEX_Local_Estoque aliasLocalEstoque = null;
            QUAVOVEX_Empresa aliasEmpresa = null;
            EstoqueModel model = null;
            // JoinAlias makes inner joins from the location through its stock local to the
            // company. AliasToBean sets each EstoqueModel property whose name matches a projection
            // alias, so the two Select calls fill Descricao and Codigo with the same Locacao
            // value.
            var estoques = session.QueryOver<QUAVOVEX_Cadastro_Locacao>(() => aliasCadastroLocacao)
                                     .JoinAlias(x => x.Local_Estoque, () => aliasLocalEstoque)
                                     .JoinAlias(() => aliasLocalEstoque.Empresa, () => aliasEmpresa)
                                     .Where(() => aliasLocalEstoque.Principal == "S" && aliasEmpresa.Codigo == codigoEmpresa )
                                         .SelectList(l => l
                                              .Select(x => x.Locacao).WithAlias(() => model.Descricao)
                                              .Select(x => x.Locacao).WithAlias(() => model.Codigo)
                                         )
                                          .TransformUsing(Transformers.AliasToBean<EstoqueModel>())
                                         .List<EstoqueModel>();
            session.Close();
            session.Dispose();
            sessionFactory.Close();
            sessionFactory.Dispose();

            // The .List call already loaded the rows, so copying them into a List after the
            // session has closed needs no database access.
            return estoques.ToList();
        }
        /// <summary>
        /// Returns the stock quantities at the company's principal locals for products touched
        /// since dataUltimaImportacao. It merges two queries, one driven by the product's cost row
        /// and one by the stock row's own change time; a pair found by both appears once, taken
        /// from the first query.
        /// </summary>
        public static List<ProdutoEstoqueModel> ListarEstoqueProdutos(String nomeConexao, DateTime dataUltimaImportacao, String codigoIntegracaoFilial)
        {
            if (String.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            // Here too a non-numeric branch code parses to 0.
            Int32 codigoEmpresa = 0;
            Int32.TryParse(codigoIntegracaoFilial, out codigoEmpresa);

            ISessionFactory sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.QUAVOVEX);

            ISession session = sessionFactory.OpenSession();
            session.Clear();

            // The alias variables only mark tables for the joins and projections below, and both
            // queries reuse them.
            QUAVOVEX_Locacao aliasLocacao = null;
            QUAVOVEX_Cadastro_Locacao aliasCadastroLocacao = null;
            QUAVOVEX_Local_Estoque aliasLocalEstoque = null;
            QUAVOVEX_Empresa aliasEmpresa = null;
            QUAVOVEX_Produto aliasProduto = null;
            QUAVOVEX_Produto_Fornecedor aliasProdutoFornecedor = null;
            ProdutoEstoqueModel model = null;

            // Detached subquery of the codes of products whose cost row for the company was
            // inserted, updated, bought or sold since the cutoff. Insert and update times are
            // compared with the full timestamp, while last purchase and last sale are compared
            // with dataUltimaImportacao.Date, so a cutoff at 14:30 still matches a sale recorded
            // earlier that same day. All four tests use >=.
            var subQuery = QueryOver.Of<QUAVOVEX_Produto_Custo>()
                                    .Where(x => x.Empresa.Codigo == codigoEmpresa &&
                                               (x.Data_Hora_Inclusao >= dataUltimaImportacao ||
                                                x.Data_Hora_Atualizacao >= dataUltimaImportacao ||
                                                x.Data_Ultima_Compra >= dataUltimaImportacao.Date ||
                                                x.Data_Ultima_Venda >= dataUltimaImportacao.Date))
                                    .Select(p => p.Produto_Fornecedor.Produto.Codigo);

            // Stock rows at principal locals whose product code is in the subquery. Each row is
            // projected into a ProdutoEstoqueModel holding the product code, Locacao as
            // CodigoEstoque and Quantidade_Estoque as Quantidade, and the rows are ordered by
            // Locacao descending.
            var estoqueProdutosAtualizados = session.QueryOver<QUAVOVEX_Locacao>(() => aliasLocacao)
                                                    .JoinAlias(x => x.Cadastro_Locacao, () => aliasCadastroLocacao)
                                                    .JoinAlias(() => aliasCadastroLocacao.Local_Estoque, () => aliasLocalEstoque)
                                                    .JoinAlias(() => aliasLocalEstoque.Empresa, () => aliasEmpresa)
                                                    .JoinAlias(x => x.Produto_Fornecedor, () => aliasProdutoFornecedor)
                                                    .JoinAlias(() => aliasProdutoFornecedor.Produto, () => aliasProduto)
                                                    .WithSubquery.WhereProperty(() => aliasProduto.Codigo).In(subQuery)
                                                                .Where(() => aliasEmpresa.Codigo == codigoEmpresa && 
                                                                             aliasLocalEstoque.Principal == "S")
                                                    .SelectList(l => l
                                                                 .Select(() => aliasProduto.Codigo).WithAlias(() => model.CodigoProduto)
                                                                 .Select(() => aliasCadastroLocacao.Locacao).WithAlias(() => model.CodigoEstoque)
                                                                 .Select(x => x.Quantidade_Estoque).WithAlias(() => model.Quantidade)
                                                     )
                                                    .OrderBy(() => aliasCadastroLocacao.Locacao).Desc
                                                    .TransformUsing(Transformers.AliasToBean<ProdutoEstoqueModel>())
                                                    .List<ProdutoEstoqueModel>(); ;

            // Stock rows at principal locals whose own Data_Hora_Alteracao is strictly after the
            // cutoff, whatever the state of the product's cost row. They are projected and ordered
            // the same way as in the first query.
            var estoqueAtualizados = session.QueryOver<QUAVOVEX_Locacao>(() => aliasLocacao)
                                                    .JoinAlias(x => x.Cadastro_Locacao, () => aliasCadastroLocacao)
                                                    .JoinAlias(() => aliasCadastroLocacao.Local_Estoque, () => aliasLocalEstoque)
                                                    .JoinAlias(() => aliasLocalEstoque.Empresa, () => aliasEmpresa)
                                                    .JoinAlias(x => x.Produto_Fornecedor, () => aliasProdutoFornecedor)
                                                    .JoinAlias(() => aliasProdutoFornecedor.Produto, () => aliasProduto)
                                                    .Where(() => aliasEmpresa.Codigo == codigoEmpresa &&
                                                                 aliasLocalEstoque.Principal == "S" && aliasLocacao.Data_Hora_Alteracao > dataUltimaImportacao)
                                                    .SelectList(l => l
                                                                 .Select(() => aliasProduto.Codigo).WithAlias(() => model.CodigoProduto)
                                                                 .Select(() => aliasCadastroLocacao.Locacao).WithAlias(() => model.CodigoEstoque)
                                                                 .Select(x => x.Quantidade_Estoque).WithAlias(() => model.Quantidade)
                                                     )
                                                    .OrderBy(() => aliasCadastroLocacao.Locacao).Desc
                                                    .TransformUsing(Transformers.AliasToBean<ProdutoEstoqueModel>())
                                                    .List<ProdutoEstoqueModel>(); ;

            // Appends to the first result only those rows of the second whose (CodigoProduto,
            // CodigoEstoque) pair is not already in the first, so the first query's quantity wins
            // on overlap. If the first gives (P1,L1),(P2,L1) and the second (P1,L1),(P3,L2), the
            // result is (P1,L1),(P2,L1),(P3,L2). Duplicates inside a single query are kept, and
            // the combined list is not sorted as a whole.
            var products = estoqueProdutosAtualizados.Concat(estoqueAtualizados.Where(x => !estoqueProdutosAtualizados.Any(y => y.CodigoProduto == x.CodigoProduto && y.CodigoEstoque == x.CodigoEstoque)));

            // Both lists were loaded by .List, so ToList can still enumerate the deferred Concat
            // after the session has closed.
            session.Close();
            session.Dispose();
            sessionFactory.Close();
            sessionFactory.Dispose();

            return products.ToList();
        }
        /// <summary>
        /// Returns the quantity of one product at each principal stock local of the company, with
        /// the same projection and order as ListarEstoqueProdutos but filtered by exact product
        /// code instead of dates. An unknown code yields an empty list.
        /// </summary>
        public static List<ProdutoEstoqueModel> ListarEstoqueProduto(String nomeConexao, String codigoProduto, String codigoIntegracaoFilial)
        {
            if (String.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            Int32 codigoEmpresa = 0;
            Int32.TryParse(codigoIntegracaoFilial, out codigoEmpresa);

            ISessionFactory sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.QUAVOVEX);

            ISession session = sessionFactory.OpenSession();
            session.Clear();

            QUAVOVEX_Locacao aliasLocacao = null;
            QUAVOVEX_Cadastro_Locacao aliasCadastroLocacao = null;
            QUAVOVEX_Local_Estoque aliasLocalEstoque = null;
            QUAVOVEX_Empresa aliasEmpresa = null;
            QUAVOVEX_Produto aliasProduto = null;
            QUAVOVEX_Produto_Fornecedor aliasProdutoFornecedor = null;
            ProdutoEstoqueModel model = null;

            var estoqueProdutosAtualizados = session.QueryOver<QUAVOVEX_Locacao>(() => aliasLocacao)
                                                    .JoinAlias(x => x.Cadastro_Locacao, () => aliasCadastroLocacao)
                                                    .JoinAlias(() => aliasCadastroLocacao.Local_Estoque, () => aliasLocalEstoque)
                                                    .JoinAlias(() => aliasLocalEstoque.Empresa, () => aliasEmpresa)
                                                    .JoinAlias(x => x.Produto_Fornecedor, () => aliasProdutoFornecedor)
                                                    .JoinAlias(() => aliasProdutoFornecedor.Produto, () => aliasProduto)
                                                    .Where(() => aliasEmpresa.Codigo == codigoEmpresa &&
                                                                 aliasLocalEstoque.Principal == "S" && aliasProduto.Codigo == codigoProduto)
                                                    .SelectList(l => l
                                                                 .Select(() => aliasProduto.Codigo).WithAlias(() => model.CodigoProduto)
                                                                 .Select(() => aliasCadastroLocacao.Locacao).WithAlias(() => model.CodigoEstoque)
                                                                 .Select(x => x.Quantidade_Estoque).WithAlias(() => model.Quantidade)
                                                     )
                                                    .OrderBy(() => aliasCadastroLocacao.Locacao).Desc
                                                    .TransformUsing(Transformers.AliasToBean<ProdutoEstoqueModel>())
                                                    .List<ProdutoEstoqueModel>(); ;

            session.Close();
            session.Dispose();
            sessionFactory.Close();
            sessionFactory.Dispose();

            return estoqueProdutosAtualizados.ToList();
        }
    }
}
