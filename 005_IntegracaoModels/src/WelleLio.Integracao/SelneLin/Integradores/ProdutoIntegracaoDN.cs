/*
 * Reads product and stock data from a database through NHibernate and maps the rows to integration
 * models. Every static method is self-contained: it builds a session factory from the connection
 * name, opens a session, queries, maps the results and closes both, so no state is shared between
 * calls. Two of the listing methods take the time of the last import and return only rows that
 * changed since then, which supports incremental synchronization.
 */
using Selnelin.Dominio.Entidades;
using WelleLio.Framework;
using WelleLio.Framework.Repositorio.Config;
using WelleLio.Integracao.Models;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.Integracao.SelneLin.Integradores
{
    public class ProdutoIntegracaoDN
    {
        /// <summary>
        /// Matches the code exactly as passed against the stored column, so trimming only affects
        /// the returned values. Returns null when no product matches, closing the factory before
        /// the early return.
        /// </summary>
        public static ProdutoModel RetornaProduto(string nomeConexao, string produtoCodigo)
        {
            ISessionFactory nhSessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            ProdutoModel produto = null;

            using (ISession session = nhSessionFactory.OpenSession())
            {
                var produtoDlr = session.Query<DLR_Produto>().Where(x => x.Codigo_Produto == produtoCodigo).FirstOrDefault();

                if(produtoDlr == null)
                {
                    nhSessionFactory.Close();
                    return null;
                }

                produto = new ProdutoModel();

                produto.CodigoProduto = produtoDlr.Codigo_Produto.Trim();

                // When the description is null or empty, Descricao keeps the model's default
                // value.
                if (!string.IsNullOrEmpty(produtoDlr.Descricao))
                    produto.Descricao = produtoDlr.Descricao.Trim();

                // The null-conditional trim leaves a missing reference or unit of measure as null
                // instead of throwing.
                produto.Referencia = produtoDlr.Referencia?.Trim();
                produto.UnidadeMedida = produtoDlr.Unidade_Medida?.Trim();

                session.Close();
            }

            nhSessionFactory.Close();

            return produto;
        }

        /// <summary>
        /// Creation is compared against the calendar date of the last import, while alteration is
        /// compared against the exact timestamp. For a last import at 14:30, any product registered
        /// from midnight of that day qualifies, but an edited product qualifies only if it was
        /// altered after 14:30.
        /// </summary>
        public static List<ProdutoModel> ListarProdutos(string nomeConexao, DateTime dataHoraUltimaImportacao)
        {
            ISessionFactory nhSessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            List<ProdutoModel> produtos = new List<ProdutoModel>();

            using (ISession session = nhSessionFactory.OpenSession())
            {
                // Null alteration dates are ordered as DateTime.MinValue, so never-altered
                // products come first, then altered ones by alteration time, with creation time
                // breaking ties.
                var produtosDlr = session.Query<DLR_Produto>().Where(x => x.Data_Cadastro >= dataHoraUltimaImportacao.Date || x.Data_Alteracao > dataHoraUltimaImportacao).OrderBy(x => x.Data_Alteracao == null ? DateTime.MinValue : x.Data_Alteracao).ThenBy(x => x.Data_Cadastro).ToList();

                foreach (var item in produtosDlr)
                {
                    // Products without a reference are skipped entirely and never reach the
                    // returned list.
                    if(!string.IsNullOrEmpty(item.Referencia)){
                        var produto = new ProdutoModel();

                        if (!string.IsNullOrEmpty(item.Descricao))
                            produto.Descricao = item.Descricao.Trim();

                        produto.Referencia = item.Referencia.Trim();
                        produto.CodigoProduto = item.Codigo_Produto.Trim();
                        produto.UnidadeMedida = item.Unidade_Medida.Trim();
                        produto.DataHoraCadastro = item.Data_Cadastro;
                        produto.DataHoraAlteracao = item.Data_Alteracao;

                        produtos.Add(produto);
                    }
                }

                session.Close();
            }

            nhSessionFactory.Close();

            return produtos;
        }

        /// <summary>
        /// Lists every stock location and copies its Local value into both Descricao and Codigo, so
        /// the two properties always hold the same value.
        /// </summary>
        public static List<EstoqueModel> ListarEstoques(string nomeConexao)
        {
            ISessionFactory nhSessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);

            ISession session = nhSessionFactory.OpenSession();

            session.Clear();

            DLR_Local_Estoque aliasLocalEstoque = null;
            // The null model only names target properties inside the WithAlias expressions and is
            // never dereferenced; AliasToBean fills new EstoqueModel instances by matching those
            // aliases.
            EstoqueModel model = null;

            IList<EstoqueModel> estoque = session.QueryOver<DLR_Local_Estoque>(() => aliasLocalEstoque)
            .SelectList(l => l
                .Select(x => x.Local).WithAlias(() => model.Descricao)
                .Select(x => x.Local).WithAlias(() => model.Codigo)
            ).TransformUsing(Transformers.AliasToBean<EstoqueModel>()).List<EstoqueModel>();

            session.Close();
            nhSessionFactory.Close();

            return estoque.ToList();
        }

        /// <summary>
        /// Returns one row per stock location holding the given product, restricted to the stock
        /// type coded "PE". Rows carry the product code, location and quantity, ordered by location
        /// descending. JoinAlias uses inner joins by default, so rows without a product or stock
        /// type are excluded.
        /// </summary>
        public static List<ProdutoEstoqueModel> ListarEstoqueProduto(string nomeConexao, string codigoProduto)
        {
            ISessionFactory nhSessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);

            ISession session = nhSessionFactory.OpenSession();

            session.Clear();

            DLR_Produto_Endereco_Estoque aliasProdEndEstoque = null;
            DLR_Produto aliasProduto = null;
            DLR_Tipo_Estoque aliasTipoEstoque = null;
            ProdutoEstoqueModel model = null;

            IList<ProdutoEstoqueModel> estoqueProduto = session.QueryOver<DLR_Produto_Endereco_Estoque>(() => aliasProdEndEstoque)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .JoinAlias(x => x.Tipo_Estoque, () => aliasTipoEstoque)
                .Where(() => aliasProduto.Codigo_Produto == codigoProduto && aliasTipoEstoque.Codigo == "PE")
                    .SelectList(l => l.Select(() => aliasProduto.Codigo_Produto)
                                      .WithAlias(() => model.CodigoProduto)
                                      .Select(x => x.Local).WithAlias(() => model.CodigoEstoque)
                                      .Select(x => x.Quantidade).WithAlias(() => model.Quantidade)
                    ).OrderBy(x => x.Local).Desc.TransformUsing(Transformers.AliasToBean<ProdutoEstoqueModel>()).List<ProdutoEstoqueModel>();

            session.Close();
            nhSessionFactory.Close();

            return estoqueProduto.ToList();
        }

        /// <summary>
        /// Applies the same projection as ListarEstoqueProduto to all products of stock type "PE".
        /// A row is included when its product was created or altered since the last import, or when
        /// the location had an entry or exit since then.
        /// </summary>
        public static List<ProdutoEstoqueModel> ListarProdutoEstoque(string nomeConexao, DateTime dataUltimaImportacao)
        {
            ISessionFactory nhSessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);

            ISession session = nhSessionFactory.OpenSession();
            session.Clear();

            DLR_Produto_Endereco_Estoque aliasProdEndEstoque = null;
            DLR_Produto aliasProduto = null;
            ProdutoEstoqueModel model = null;
            DLR_Tipo_Estoque aliasTipoEstoque = null;
            // pData drops the time part, so creation, entry and exit dates cover the whole day of
            // the last import. Product alteration still uses the full timestamp.
            DateTime pData = dataUltimaImportacao.Date;
            
            IList<ProdutoEstoqueModel> estoqueProduto = session.QueryOver<DLR_Produto_Endereco_Estoque>(() => aliasProdEndEstoque)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .JoinAlias(x => x.Tipo_Estoque, () => aliasTipoEstoque)
                .Where(() => aliasTipoEstoque.Codigo == "PE" && (aliasProduto.Data_Cadastro >= pData
                    || aliasProduto.Data_Alteracao > dataUltimaImportacao || aliasProdEndEstoque.Data_Ultima_Entrada >= pData || aliasProdEndEstoque.Data_Ultima_Saida >= pData))
                .SelectList(l => l.Select(() => aliasProduto.Codigo_Produto)
                                  .WithAlias(() => model.CodigoProduto)
                                  .Select(x => x.Local).WithAlias(() => model.CodigoEstoque)
                                  .Select(x => x.Quantidade).WithAlias(() => model.Quantidade)
                ).OrderBy(x => x.Local).Desc.TransformUsing(Transformers.AliasToBean<ProdutoEstoqueModel>()).List<ProdutoEstoqueModel>();

            session.Close();
            nhSessionFactory.Close();

            return estoqueProduto.ToList();
        }
    }
}
