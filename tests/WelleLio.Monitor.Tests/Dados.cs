/*
 * Test data helpers shared by every test class. They write uniquely named rows to the main
 * database through one static repository, and to the ERP database through native SQL on a new ERP
 * session factory. Each test builds its own empresa, filial, addresses, products and stock, so
 * tests can run against databases that still hold rows from earlier runs. Parallel execution is
 * off for the assembly because tests share this static repository, the log file and the
 * connections file that one test deletes. NaSessao commits through a separate session and then
 * calls NovaSessao so the shared repository does not keep serving entities it loaded earlier.
 */
using System;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Repositorio.Config;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelleLio.Monitor.Tests
{
    /// <summary>
    /// Linhas próprias de cada teste: empresa, filial e o que mais o teste pedir, nos dois bancos.
    /// </summary>
    public static class Dados
    {
        /// <summary>
        /// Connection name of the ERP database, used both as a filial's Nome_Conexao and to build
        /// the ERP session factory.
        /// </summary>
        public const string ConexaoErp = "SELNELIN";

        /// <summary>
        /// One repository for all tests; reads after writes made elsewhere need NovaSessao first.
        /// </summary>
        public static IRepositorio<IEntidade> Repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        public static string Unico(string prefixo)
        {
            // A GUID in N format is 32 hex digits without dashes and the first 10 are appended, so
            // Unico("P") gives 11 characters and Unico("") gives 10.
            return prefixo + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static PES_Filial NovaFilial(string nomeConexao = null)
        {
            // Each call also creates a new empresa, so two filiais never share one.
            var empresa = Repositorio.Salva(new PES_Empresa { Nome = Unico("Empresa ") });
            return Repositorio.Salva(new PES_Filial
            {
                Empresa = empresa, Cnpj = "00000000000100", Razao_Social = Unico("Filial "), Nome_Fantasia = "Filial",
                Nome_Conexao = nomeConexao, Integracao_Erp = Enumerados.IntegracaoERP.SelneLin
            });
        }

        public static SIS_Usuario NovoUsuario(PES_Filial filial)
        {
            var perfil = Repositorio.Salva(new SIS_Perfil_Usuario { Nome = "Conferente" });
            return Repositorio.Salva(new SIS_Usuario { Filial = filial, Perfil_Usuario = perfil, Nome = "Conferente", Login = Unico("u") });
        }

        public static GER_Inconformidade NovaInconformidade(string descricao, Enumerados.TipoInconformidade tipo)
        {
            return Repositorio.Salva(new GER_Inconformidade { Descricao = descricao, Tipo = tipo });
        }

        public static LGT_Produto_Endereco_Estoque NovoEstoque(LGT_Produto produto, LGT_Endereco_Estoque endereco, decimal quantidade, Enumerados.TipoEnderecoEstoque tipo = Enumerados.TipoEnderecoEstoque.Principal)
        {
            return Repositorio.Salva(new LGT_Produto_Endereco_Estoque { Produto = produto, Endereco_Estoque = endereco, Quantidade = quantidade, Tipo_Endereco = tipo });
        }

        public static LGT_Endereco_Estoque NovoEndereco(PES_Filial filial, string codigo)
        {
            return Repositorio.Salva(new LGT_Endereco_Estoque { Filial = filial, Codigo = codigo, Descricao = codigo });
        }

        public static LGT_Produto NovoProduto(PES_Filial filial, string codigo, string referencia = null)
        {
            // Referencia defaults to the code. The LGT_Produto_Filial row holds the code as
            // Codigo_Integracao, the field the monitor tests use to look products up.
            var produto = Repositorio.Salva(new LGT_Produto { Descricao = "Produto " + codigo, Referencia = referencia ?? codigo, Unidade_Medida = "UN" });
            Repositorio.Salva(new LGT_Produto_Filial { Produto = produto, Filial = filial, Codigo_Integracao = codigo });
            Repositorio.Salva(new LGT_Produto_Codigo { Produto = produto, Codigo = codigo });
            return produto;
        }

        /// <summary>"Descrição inicial-da-referência quantidade" de uma inconformidade, para comparar listas</summary>
        public static string Descrever(GER_Inconformidade_Geral x)
        {
            // For example, Descricao Falta, Referencia A-10 and Quantidade 3.7 give 'Falta A 3':
            // the first reference character, then the quantity truncated toward zero. An empty
            // Referencia makes Substring throw.
            return x.Inconformidade.Descricao + " " + x.Produto.Referencia.Substring(0, 1) + " " + decimal.ToInt32(x.Quantidade);
        }

        /// <summary>Roda a operação numa sessão própria, como o front end, e confirma a transação</summary>
        public static void NaSessao(Action<NHibernate.ISession> operacao)
        {
            // Separate session and transaction: if operacao throws, Commit is skipped, nothing is
            // committed and NovaSessao is not reached.
            using (var sessao = ConfigSingleton.GetInstancia().SessionFactory.OpenSession())
            using (var transacao = sessao.BeginTransaction())
            {
                operacao(sessao);
                transacao.Commit();
            }
            // Starts a new session on the shared repository so later reads see what was committed
            // here.
            Repositorio.NovaSessao();
        }

        /// <summary>Produto no ERP, com estoque PE no local informado</summary>
        public static void ProdutoErp(string codigo, string descricao, string local = null, decimal quantidade = 0)
        {
            // pd_dtcad one minute in the past puts the product inside import windows that start
            // earlier, and the reference is the code prefixed with R.
            Erp("insert into ger_pd (pd_cd, pd_ds, pd_unid, pd_dtcad, pd_referencia) values ('" + codigo + "', '" + descricao + "', 'UN', now() - interval '1 minute', 'R" + codigo + "')");
            if (local == null)
                return;
            // on conflict do nothing lets repeated calls reuse the PE stock type and an existing
            // location; the ger_pde row is dated now().
            Erp("insert into tab_est values ('PE', 'Pecas', 'PE') on conflict do nothing");
            Erp("insert into ead_pdloc values ('" + local + "', 'Local " + local + "') on conflict do nothing");
            Erp("insert into ger_pde values ('" + codigo + "', 'PE', '" + local + "', " + quantidade + ", 0, now(), null)");
        }

        /// <summary>Executa SQL no banco do ERP (stand-in do Selnelin)</summary>
        public static void Erp(string sql)
        {
            // a fábrica do ERP procura os mapeamentos de Selnelin.Dominio entre os assemblies já carregados
            Assert.NotNull(typeof(Selnelin.Dominio.Entidades.DLR_Produto).Assembly);
            // A new ERP session factory is built for every statement, and no explicit transaction
            // wraps it.
            using (var sessao = FluentNHConfigurationSettings.CreateSessionFactory(ConexaoErp, FluentNHConfigurationSettings.TipoBanco.Selnelin).OpenSession())
            {
                sessao.CreateSQLQuery(sql).ExecuteUpdate();
            }
        }
    }
}
