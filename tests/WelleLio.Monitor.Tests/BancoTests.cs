/*
 * Integration tests for the persistence layer against live databases. They check that both session
 * factories open and read, and that bad connection names fail with fixed messages. They also check
 * that a schema update failure reaches the caller, and that the NHibernate repository saves,
 * queries, orders, deletes, runs raw SQL and pages. Rows come from Dados helpers with unique
 * values, and NovaSessao is called wherever a read must go back to the database instead of reusing
 * what the session already holds.
 */
using System.Linq;
using NHibernate;
using Selnelin.Dominio.Entidades;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Repositorio.Config;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;

namespace WelleLio.Monitor.Tests
{
    public class SessionFactoryTests
    {
        [Fact]
        public void WelleLioESelnelinAbremEConsultam()
        {
            var filial = Dados.NovaFilial();
            // The main factory comes from the shared singleton, and the filial saved through
            // Dados.Repositorio must be readable from this separate session.
            using (ISession sessao = ConfigSingleton.GetInstancia().SessionFactory.OpenSession())
            {
                Assert.Equal(filial.Razao_Social, sessao.Get<PES_Filial>(filial.Id_Filial).Razao_Social);
            }

            string codigo = Dados.Unico("SF");
            Dados.Erp("insert into ger_pd (pd_cd, pd_ds) values ('" + codigo + "', 'Filtro')");
            // The ERP factory is built for this call from the ConexaoErp name; Get by the pd_cd
            // key must map pd_ds into Descricao.
            using (ISession sessao = CreateSessionFactory(Dados.ConexaoErp, TipoBanco.Selnelin).OpenSession())
            {
                Assert.Equal("Filtro", sessao.Get<DLR_Produto>(codigo).Descricao);
            }
        }

        [Fact]
        public void ConexaoInexistenteOuSemNome()
        {
            var ex = Assert.Throws<ConfigNHibernateSettingsException>(() => CreateSessionFactory("NAO_EXISTE", TipoBanco.Selnelin));
            Assert.Equal("Não foi possível localizar a configuração de acesso ao banco de dados.", ex.Message);
            // An empty name fails with its own message; only the message is checked, not the
            // exception type.
            Assert.Equal("Nome da conexão não pode ser vazio", Assert.ThrowsAny<System.Exception>(() => CreateSessionFactory("", TipoBanco.QUAVOVEX)).Message);
        }
    }

    public class AtualizarTests
    {
        [Fact]
        public void FalhaNaAtualizacaoChegaAQuemChamou()
        {
            // o banco de testes é PostgreSQL: a consulta de tabelas do SQL Server falha
            Assert.ThrowsAny<System.Exception>(() => new WelleLio.Framework.AtualizarBanco.Atualizar());
            // Gives the shared repository a new session for the tests that run after the failed
            // update.
            Dados.Repositorio.NovaSessao();
        }
    }

    public class RepositorioTests
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own repository,
        /// separate from Dados.Repositorio, which writes the rows.
        /// </summary>
        private readonly RepositorioNHibernate<IEntidade> rep = RepositorioFactory<IEntidade>.CriarRepositorioNHibernate();

        [Fact]
        public void SalvaRetornaConsultaOrdenaExcluiEExecutaSql()
        {
            var filial = Dados.NovaFilial();
            var b = Dados.NovoEndereco(filial, "B-01");
            var a = Dados.NovoEndereco(filial, "A-01");
            // Starts a new session on this repository so the reads below come from the database.
            rep.NovaSessao();

            Assert.Equal("B-01", rep.Retorna<LGT_Endereco_Estoque>(b.Id_Endereco_Estoque).Codigo);
            // B-01 was inserted first, yet the ordering selector returns A-01 first.
            Assert.Equal(new[] { "A-01", "B-01" }, rep.Consulta<LGT_Endereco_Estoque>(x => x.Filial.Id_Filial == filial.Id_Filial, x => x.Codigo).Select(x => x.Codigo));

            rep.Exclui(rep.Retorna<LGT_Endereco_Estoque>(a.Id_Endereco_Estoque));
            // Filtering by the filial entity itself instead of its id gives the same rows, and the
            // deleted A-01 is gone.
            Assert.Equal(new[] { "B-01" }, rep.Consulta<LGT_Endereco_Estoque>(x => x.Filial == filial).Select(x => x.Codigo));

            // ExecuteNoQuery returns the affected row count, 1 for the single address id.
            Assert.Equal(1, rep.ExecuteNoQuery("update endereco_estoque set descricao = 'alterado' where id_endereco_estoque = " + b.Id_Endereco_Estoque));
            // The raw update bypasses the session, which still holds the entity with the old
            // description; a new session reloads it.
            rep.NovaSessao();
            Assert.Equal("alterado", rep.Retorna<LGT_Endereco_Estoque>(b.Id_Endereco_Estoque).Descricao);

            var empresa = (PES_Empresa)rep.Inserir(new PES_Empresa { Nome = "sem cache" });
            // The native SQL select has to see the row that Inserir just wrote.
            Assert.Equal("sem cache", rep.ExecutarSql("select nome from empresa where id_empresa = " + empresa.Id_Empresa).UniqueResult<string>());
        }

        [Fact]
        public void PaginaAlemDoFimVoltaParaAUltima()
        {
            var filial = Dados.NovaFilial();
            foreach (var codigo in new[] { "A", "B", "C" })
                Dados.NovoEndereco(filial, codigo);

            // Three addresses A, B and C ordered by code, rebuilt as a new query for each paging
            // call.
            IQueryOver<LGT_Endereco_Estoque, LGT_Endereco_Estoque> Consulta() =>
                rep.RepositorioSession.QueryOver<LGT_Endereco_Estoque>().Where(x => x.Filial == filial).OrderBy(x => x.Codigo).Asc;

            int pagina = 2;
            // Page size 2 over three rows: page 1 holds A and B and page 2 holds C, so the page
            // number is left at 2.
            Assert.Equal(new[] { "C" }, rep.Consulta(Consulta(), 2, ref pagina).Select(x => x.Codigo));
            Assert.Equal(2, pagina);

            pagina = 5;
            // Page 5 is past the end, so both the result and the ref page number fall back to the
            // last page, 2.
            Assert.Equal(new[] { "C" }, rep.Consulta(Consulta(), 2, ref pagina).Select(x => x.Codigo));
            Assert.Equal(2, pagina);

            pagina = 3;
            // Page size 0 returns every row and resets the page number to 1.
            Assert.Equal(new[] { "A", "B", "C" }, rep.Consulta(Consulta(), 0, ref pagina).Select(x => x.Codigo));
            Assert.Equal(1, pagina);
        }
    }
}
