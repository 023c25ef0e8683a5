/*
 * Holds product lookups: finding a product by code within a branch, building unexecuted NHibernate
 * queries of a branch's products filtered by a searched reference, normalizing scanned codes, and
 * reading a product's code and main stock address. The database helpers each create their own
 * repository. RetornaListaProdutos relies on RetornarCodigoTratado, and the obsolete list method
 * relies on RetornarProdutoPelaFilial.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using WelleLio.RegraDeNegocio;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.RegraDeNegocio.Regras.Logistica
{
    public class ProdutoRN : EntidadeRN
    {
        public ProdutoRN(IEntidade entidade, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(entidade, tipoVal, inconformidades) { }

        /// <summary>
        /// Adds no rules of its own; the list comes back exactly as received.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            return _inconformidades;
        }

        /// <summary>
        /// Looks up the code first, then confirms the branch link in a second query. Only the first
        /// matching code row is checked against the branch, and null comes back when either lookup
        /// finds nothing.
        /// </summary>
        public static LGT_Produto RetornarProdutoPelaFilialOld(string codigo, PES_Filial filial)
        {
            var repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            var produtoCodigo = repositorio.Consulta<LGT_Produto_Codigo>(x => x.Codigo == codigo).FirstOrDefault();

            if (produtoCodigo == null)
            {
                return null;
            }

            var produtoFilial = repositorio.Consulta<LGT_Produto_Filial>(x => x.Produto == produtoCodigo.Produto && x.Filial == filial).FirstOrDefault();

            if (produtoFilial == null)
            {
                return null;
            }

            return produtoFilial.Produto;
        }

        /// <summary>
        /// Does the lookup in one query: codes are joined to their product, restricted to product
        /// ids the subquery finds linked to the branch, and matched exactly on Codigo. List loads
        /// every match, and the first one's product is returned, or null if there is none.
        /// </summary>
        public static LGT_Produto RetornarProdutoPelaFilial(string codigo, PES_Filial filial)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            LGT_Produto_Codigo aliasProdutoCodigo = null;
            LGT_Produto aliasProduto = null;

            var subcq = QueryOver.Of<LGT_Produto_Filial>()
                .Where(x => x.Filial == filial)
                .Select(p => p.Produto.Id_Produto);

            var produtoCodigo = repositorio.RepositorioSession.QueryOver(() => aliasProdutoCodigo)
                                       .JoinAlias(()=> aliasProdutoCodigo.Produto, ()=>aliasProduto)
                                       .WithSubquery.WhereProperty(() => aliasProduto.Id_Produto).In(subcq)
                                       .Where(() => aliasProdutoCodigo.Codigo == codigo)
                                       .List().FirstOrDefault();

            if (produtoCodigo == null)
            {
                return null;
            }

            return produtoCodigo.Produto;
        }

        /// <summary>
        /// Builds, without running it, a query for the branch's products filtered by Referencia,
        /// retrying looser patterns while the count is zero. Each RowCount call runs a count query.
        /// filial must not be null, because its Id_Filial is read.
        /// </summary>
        public static IQueryOver<LGT_Produto, LGT_Produto> RetornaListaProdutosGarvodorOriginal(string codigoSearch, PES_Filial filial)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            LGT_Produto aliasProduto = null;

            var subcq = QueryOver.Of<LGT_Produto_Filial>()
                .Where(x => x.Filial.Id_Filial == filial.Id_Filial)
                .Select(p => p.Produto.Id_Produto);

            var produtosDaFilial = repositorio.RepositorioSession.QueryOver<LGT_Produto>(() => aliasProduto)
                                        .WithSubquery.WhereProperty(x => x.Id_Produto).In(subcq);

            if (!string.IsNullOrEmpty(codigoSearch))
            {
                codigoSearch = codigoSearch.Replace(" ", "");

                // Taken before any filter and re-cloned on each retry, so this copy stays
                // branch-only for the third attempt too.
                var clone = produtosDaFilial.Clone();
                // Drops one leading K or P, e.g. K00123 becomes 00123.
                codigoSearch = TratarCodigo(codigoSearch);

                string codigo = codigoSearch;

                long codigoLong = 0;

                produtosDaFilial.Where(() => aliasProduto.Referencia.IsLike("%" + codigo + "%"));

                if (produtosDaFilial.RowCount() == 0)
                {
                    produtosDaFilial = clone.Clone();
                   
                    // The second try uses the numeric value, which sheds leading zeros: 00123
                    // parses to 123 and the pattern becomes %123%. Text that is not a positive
                    // number leaves codigoLong at 0, and the same pattern is tried again.
                    long.TryParse(codigoSearch, out codigoLong);

                    if (codigoLong > 0)
                        codigo = codigoLong.ToString();

                    produtosDaFilial.Where(() => aliasProduto.Referencia.IsLike("%" + codigo + "%"));
                }

                if (produtosDaFilial.RowCount() == 0)
                {
                    produtosDaFilial = clone.Clone();

                    codigo = codigoSearch;

                    if (codigoLong > 0)
                        codigo = codigoLong.ToString();

                    // The third try cuts the last three characters: 00123456 becomes 123456, then
                    // 123, matching %123%. Codes of three characters or fewer are kept whole.
                    if (codigo.Length > 3)
                        codigo = codigo.Substring(0, codigo.Length - 3);

                    produtosDaFilial.Where(() => aliasProduto.Referencia.IsLike("%" + codigo + "%"));
                }
            }

            // If every try counted zero rows, the last and loosest query is the one returned.
            return produtosDaFilial;
        }

        /// <summary>
        /// Builds the same branch query as above, but the code is first normalized by the branch's
        /// GER_Configuracao_Leitura_Codigo rules, and there is only one fallback.
        /// </summary>
        public static IQueryOver<LGT_Produto, LGT_Produto> RetornaListaProdutos(string codigoSearch, PES_Filial filial)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            LGT_Produto aliasProduto = null;

            var subcq = QueryOver.Of<LGT_Produto_Filial>()
                .Where(x => x.Filial.Id_Filial == filial.Id_Filial)
                .Select(p => p.Produto.Id_Produto);

            var produtosDaFilial = repositorio.RepositorioSession.QueryOver<LGT_Produto>(() => aliasProduto)
                                        .WithSubquery.WhereProperty(x => x.Id_Produto).In(subcq);

            if (!string.IsNullOrEmpty(codigoSearch))
            {
                codigoSearch = codigoSearch.Replace(" ", "");

                var clone = produtosDaFilial.Clone();

                string codigo = RetornarCodigoTratado(codigoSearch, filial);

                // Matches against the referencia column with its spaces removed in SQL, so a
                // stored reference like 12 34 matches code 1234. NHibernate puts the root table
                // alias in place of {alias}.
                produtosDaFilial.Where(Restrictions.Like(Projections.SqlProjection("Replace({alias}.referencia,' ', '') as referencia", new[] { "referencia" }, new[] { NHibernate.NHibernateUtil.String }), "%" + codigo + "%"));

                if (produtosDaFilial.RowCount() == 0)
                {
                    produtosDaFilial = clone.Clone();

                    // The fallback drops the last three characters of the normalized code, e.g.
                    // 123456 becomes 123.
                    if (codigo.Length > 3)
                        codigo = codigo.Substring(0, codigo.Length - 3);

                    produtosDaFilial.Where(Restrictions.Like(Projections.SqlProjection("Replace({alias}.referencia,' ', '') as referencia", new[] { "referencia" }, new[] { NHibernate.NHibernateUtil.String }), "%" + codigo + "%"));
                }
            }

            return produtosDaFilial;
        }


        
        /// <summary>
        /// Filters to the single product that RetornarProdutoPelaFilial finds for the exact code.
        /// When none is found, no filter is added, so every product of the branch stays in the
        /// query.
        /// </summary>
        [Obsolete]
        public static IQueryOver<LGT_Produto, LGT_Produto> RetornaListaProdutosAntigo(string codigoSearch, PES_Filial filial)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            LGT_Produto aliasProduto = null;

            var subcq = QueryOver.Of<LGT_Produto_Filial>()
                .Where(x => x.Filial.Id_Filial == filial.Id_Filial)
                .Select(p => p.Produto.Id_Produto);

            var produtosDaFilial = repositorio.RepositorioSession.QueryOver<LGT_Produto>(() => aliasProduto)
                                              .WithSubquery.WhereProperty(x => x.Id_Produto).In(subcq);

            if (!string.IsNullOrEmpty(codigoSearch))
            {
                codigoSearch = codigoSearch.Replace(" ", "");

                var codigoProduto = RetornarProdutoPelaFilial(codigoSearch, filial);

                if (codigoProduto != null)
                    produtosDaFilial.Where(() => aliasProduto.Id_Produto == codigoProduto.Id_Produto);
            }

            return produtosDaFilial;
        }

        /// <summary>
        /// Normalizes a scanned code using the first configuration row for the branch, or returns
        /// it unchanged when there is none. The steps run in a fixed order: strip spaces, prepend,
        /// append, remove everywhere, strip repeated prefixes and suffixes, cut fixed lengths, then
        /// cap the length. Each list setting is split on ';'.
        /// </summary>
        public static string RetornarCodigoTratado(string codigo, PES_Filial filial)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            GER_Configuracao_Leitura_Codigo configuracao = repositorio.Consulta<GER_Configuracao_Leitura_Codigo>(x => x.Filial == filial).FirstOrDefault();
            if (configuracao == null)
            {
                return codigo;
            }

            string codigoTratado = codigo.Replace(" ", "");
            if (!string.IsNullOrEmpty(configuracao.Adicionar_Char_Inicio))
            {
                string[] caracteresInicio = configuracao.Adicionar_Char_Inicio.Split(new char[] { ';' });
                for (int i = 0; i < caracteresInicio.Length; i++)
                {
                    string caractere = caracteresInicio[i];
                    // Each piece goes in front of the result so far, so pieces land reversed: A;B
                    // on 123 gives BA123. Empty pieces from ;; add nothing.
                    codigoTratado = string.Concat(caractere, codigoTratado);
                }
            }
            if (!string.IsNullOrEmpty(configuracao.Adicionar_Char_Fim))
            {
                string[] caracteresFim = configuracao.Adicionar_Char_Fim.Split(new char[] { ';' });
                for (int j = 0; j < caracteresFim.Length; j++)
                {
                    string caractere = caracteresFim[j];
                    // Pieces are appended in order: X;Y on 123 gives 123XY.
                    codigoTratado = string.Concat(codigoTratado, caractere);
                }
            }
            if (!string.IsNullOrEmpty(configuracao.Remover_Char))
            {
                string[] caracteresRemover = configuracao.Remover_Char.Split(new char[] { ';' });
                for (int k = 0; k < caracteresRemover.Length; k++)
                {
                    string caractere = caracteresRemover[k];
                    // Skips empty pieces, since string.Replace throws on an empty old value.
                    if (caractere.Length > 0)
                        codigoTratado = codigoTratado.Replace(caractere, "");
                }
            }
            if (!string.IsNullOrEmpty(configuracao.Remover_Char_Inicio))
            {
                string[] caracteresRemoverInicio = configuracao.Remover_Char_Inicio.Split(new char[] { ';' });
                for (int l = 0; l < caracteresRemoverInicio.Length; l++)
                {
                    string caractere = caracteresRemoverInicio[l];
                    // Removes the prefix as many times as it repeats: 0 on 000123 gives 123. The
                    // length check stops an endless loop, since every string starts with an empty
                    // string.
                    while (caractere.Length > 0 && codigoTratado.StartsWith(caractere))
                    {
                        codigoTratado = codigoTratado.Substring(caractere.Length, codigoTratado.Length - caractere.Length);
                    }
                }

            }
            if (!string.IsNullOrEmpty(configuracao.Remover_Char_Fim))
            {
                string[] caracteresRemoverFim = configuracao.Remover_Char_Fim.Split(new char[] { ';' });
                for (int m = 0; m < caracteresRemoverFim.Length; m++)
                {
                    string caractere = caracteresRemoverFim[m];
                    // Strips repeats at the end in the same way: 0 on 12300 gives 123.
                    while (caractere.Length > 0 && codigoTratado.EndsWith(caractere))
                    {
                        codigoTratado = codigoTratado.Substring(0, codigoTratado.Length - caractere.Length);
                    }
                }
            }
            // Applied only when the count is smaller than the length, so this step never empties
            // the code: 2 on 12345 gives 345, while 5 on 12345 changes nothing.
            if (configuracao.Remover_Tamanho_Inicio > 0 && configuracao.Remover_Tamanho_Inicio < codigoTratado.Length)
            {
                codigoTratado = codigoTratado.Substring(configuracao.Remover_Tamanho_Inicio, codigoTratado.Length - configuracao.Remover_Tamanho_Inicio);
            }
            if (configuracao.Remover_Tamanho_Fim > 0 && configuracao.Remover_Tamanho_Fim < codigoTratado.Length)
            {
                codigoTratado = codigoTratado.Substring(0, codigoTratado.Length - configuracao.Remover_Tamanho_Fim);
            }
            // Keeps the first Tamanho_Maximo_Codigo characters: 4 on 123456 gives 1234.
            if (configuracao.Tamanho_Maximo_Codigo > 0 && codigoTratado.Length > configuracao.Tamanho_Maximo_Codigo)
            {
                codigoTratado = codigoTratado.Substring(0, configuracao.Tamanho_Maximo_Codigo);
            }
            return codigoTratado;
        }

        /// <summary>
        /// Removes only one leading uppercase K or P: KP1 gives P1, and an empty string comes back
        /// as is.
        /// </summary>
        public static string TratarCodigo(string codigo)
        {
            if (codigo.StartsWith("K") || codigo.StartsWith("P"))
            {
                codigo = codigo.Substring(1, codigo.Length - 1);
            }

            return codigo;
        }

        /// <summary>
        /// Returns the first code registered for the product, or an empty string when it has none.
        /// </summary>
        public static string RetornarCodigoBarrasProduto(LGT_Produto produto)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            var codigoBarras = repositorio.Consulta<LGT_Produto_Codigo>(x => x.Produto == produto).FirstOrDefault();

            if (codigoBarras != null)
            {
                return codigoBarras.Codigo;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the stock address of the product's first Principal link, or null when none
        /// exists.
        /// </summary>
        public static LGT_Endereco_Estoque RetornaEnderecoEstoqueProduto(LGT_Produto produto)
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            var produtoEnderecoEstoque = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto && x.Tipo_Endereco == Enumerados.TipoEnderecoEstoque.Principal).FirstOrDefault();

            if (produtoEnderecoEstoque != null)
            {
                return produtoEnderecoEstoque.Endereco_Estoque;
            }

            return null;
        }
    }
}
