/*
 * Receiving scenarios and tests for closing a receiving check, writing received quantities back to
 * the ERP, and starting an allocation from a receiving or one of its lots. CenarioRecebimento
 * builds the branch, user, optional inconformity configuration and an open receiving. It then adds
 * notes, collection lots and inconformities to that receiving. Its NaSessao reloads the receiving
 * inside the session the operation runs in, and Inconformidades reads back the sorted
 * descriptions.
 */
using System;
using System.Linq;
using NHibernate;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio.Config;
using WelleLio.RegraDeNegocio;
using WelleLio.RegraDeNegocio.Operacoes;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Monitor.Tests
{
    /// <summary>
    /// Uma filial com usuário, configuração de inconformidades e um recebimento em conferência.
    /// </summary>
    public class CenarioRecebimento
    {
        /// <summary>
        /// These fields are set by the constructor; Config stays null when no configuration is
        /// asked for.
        /// </summary>
        public PES_Filial Filial;
        public SIS_Usuario Usuario;
        public GER_Configuracao Config;
        public RCB_Recebimento Recebimento;

        /// <summary>
        /// comConfiguracao false leaves the branch without any GER_Configuracao, so tests can check
        /// the missing-configuration error. nomeConexao is passed on to Dados.NovaFilial.
        /// </summary>
        public CenarioRecebimento(bool comConfiguracao = true, string nomeConexao = null)
        {
            Filial = Dados.NovaFilial(nomeConexao);
            Usuario = Dados.NovoUsuario(Filial);
            if (comConfiguracao)
                Config = Dados.Repositorio.Salva(new GER_Configuracao
                {
                    Filial = Filial,
                    Inconformidade_Receb_Falta_Produto_Nota = Dados.NovaInconformidade("Falta", TipoInconformidade.Recebimento),
                    Inconformidade_Receb_Sobra_Produto_Nota = Dados.NovaInconformidade("Sobra", TipoInconformidade.Recebimento),
                    Inconformidade_Receb_Produto_Nao_Consta = Dados.NovaInconformidade("Nao consta", TipoInconformidade.Recebimento)
                });
            Recebimento = Dados.Repositorio.Salva(new RCB_Recebimento { Filial = Filial, Usuario = Usuario, Situacao = SituacaoRecebimento.Aberto, Data_Conferencia = DateTime.Today });
        }

        /// <summary>
        /// Creates a fiscal note on the scenario's receiving with the given integration code and
        /// one item per pair, numbering the items 1, 2, 3 in argument order.
        /// </summary>
        public FIS_Nota_Fiscal Nota(string codigoIntegracao, params (LGT_Produto produto, decimal quantidade)[] itens)
        {
            var nota = Dados.Repositorio.Salva(new FIS_Nota_Fiscal { Filial = Filial, Recebimento = Recebimento, Codigo_Integracao = codigoIntegracao, Chave_Acesso = "", Numero = 1, Data_Hora_Emissao = DateTime.Now, Data_Hora_Cadastro_ERP = DateTime.Now });
            int sequencia = 1;
            foreach (var item in itens)
                Dados.Repositorio.Salva(new FIS_Nota_Fiscal_Item { Nota_Fiscal = nota, Produto = item.produto, Quantidade = item.quantidade, Sequencia = sequencia++ });
            return nota;
        }

        /// <summary>
        /// Creates a lot with a unique code, open or closed, with one collection row per pair.
        /// </summary>
        public RCB_Recebimento_Lote Lote(bool aberto, params (LGT_Produto produto, decimal quantidade)[] coletas)
        {
            var lote = Dados.Repositorio.Salva(new RCB_Recebimento_Lote { Recebimento = Recebimento, Usuario = Usuario, Codigo = Dados.Unico("L"), Aberto = aberto });
            foreach (var coleta in coletas)
                Dados.Repositorio.Salva(new RCB_Recebimento_Coleta { Recebimento_Lote = lote, Produto = coleta.produto, Quantidade = coleta.quantidade });
            return lote;
        }

        /// <summary>
        /// Saves a general inconformity with its type, product and quantity, and links it to the
        /// receiving, and also to a lot when one is given.
        /// </summary>
        public void Inconformidade(GER_Inconformidade tipo, LGT_Produto produto, decimal quantidade, RCB_Recebimento_Lote lote = null)
        {
            var geral = Dados.Repositorio.Salva(new GER_Inconformidade_Geral { Filial = Filial, Inconformidade = tipo, Produto = produto, Quantidade = quantidade, Data_Geracao = DateTime.Now });
            Dados.Repositorio.Salva(new RCB_Recebimento_Inconformidade { Inconformidade_Geral = geral, Recebimento = Recebimento, Recebimento_Lote = lote });
        }

        public LGT_Produto Produto(string nome)
        {
            return Dados.NovoProduto(Filial, Dados.Unico(nome));
        }

        /// <summary>Roda a operação com o recebimento carregado na sessão própria</summary>
        public void NaSessao(Action<ISession, RCB_Recebimento> operacao)
        {
            // Reloads the receiving by id with sessao.Get, so the operation works on an entity of
            // the session that runs it, not on the instance saved earlier.
            Dados.NaSessao(sessao => operacao(sessao, sessao.Get<RCB_Recebimento>(Recebimento.Id_Recebimento)));
        }

        /// <summary>
        /// The descriptions are sorted, so assertions can list the expected records alphabetically.
        /// </summary>
        public string[] Inconformidades()
        {
            return Dados.Repositorio.Consulta<RCB_Recebimento_Inconformidade>(x => x.Recebimento == Recebimento).ToList()
                .Select(x => Dados.Descrever(x.Inconformidade_Geral))
                .OrderBy(x => x).ToArray();
        }
    }

    public class RecebimentoOPTests
    {
        /// <summary>
        /// Starting from a romaneio creates an open receiving for the same branch and user and
        /// links the romaneio's notes to it. The receiving is read back through the note after a
        /// new session.
        /// </summary>
        [Fact]
        public void IniciarRecebimentoLevaAsNotasDoRomaneio()
        {
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            var romaneio = Dados.Repositorio.Salva(new RCB_Romaneio_Carga { Filial = filial, Usuario_Cadastro = usuario, Codigo_Romaneio_Carga = "R1", Data_Hora_Cadastro = DateTime.Now, Data_Romaneio_Carga = DateTime.Today, Situacao = SituacaoRomaneioCarga.Aberto });
            var vazio = Dados.Repositorio.Salva(new RCB_Romaneio_Carga { Filial = filial, Usuario_Cadastro = usuario, Codigo_Romaneio_Carga = "R2", Data_Hora_Cadastro = DateTime.Now, Data_Romaneio_Carga = DateTime.Today, Situacao = SituacaoRomaneioCarga.Aberto });
            var nota = Dados.Repositorio.Salva(new FIS_Nota_Fiscal { Filial = filial, Chave_Acesso = "", Numero = 10, Data_Hora_Emissao = DateTime.Now, Data_Hora_Cadastro_ERP = DateTime.Now });
            Dados.Repositorio.Salva(new RCB_Romaneio_Carga_Nota_Fiscal { Romaneio_Carga = romaneio, Nota_Fiscal = nota });

            new RecebimentoOP().IniciarRecebimento(romaneio, usuario);
            Dados.Repositorio.NovaSessao();
            var recebimento = Dados.Repositorio.Retorna<FIS_Nota_Fiscal>(nota.Id_Nota_Fiscal).Recebimento;
            Assert.Equal(SituacaoRecebimento.Aberto, recebimento.Situacao);
            Assert.Equal(filial.Id_Filial, recebimento.Filial.Id_Filial);
            Assert.Equal(usuario.Id_Usuario, recebimento.Usuario.Id_Usuario);

            // A romaneio with no notes is refused with a plain Exception.
            Assert.Equal("Nenhuma nota foi encontrada", Assert.Throws<Exception>(() => new RecebimentoOP().IniciarRecebimento(vazio, usuario)).Message);
        }

        /// <summary>
        /// The note has A 10, B 5 and D 4 against collected A 12, B 3 and N 1. This gives Sobra A
        /// 2, Falta B 2, Falta D 4 (nothing collected) and Nao consta N 1. The close runs twice and
        /// the same four records remain.
        /// </summary>
        [Fact]
        public void EncerrarConferenciaGeraSobraFaltaENaoConstaESubstituiAsAnteriores()
        {
            var c = new CenarioRecebimento();
            LGT_Produto a = c.Produto("A"), b = c.Produto("B"), n = c.Produto("N"), d = c.Produto("D");
            c.Nota("N1", (a, 10), (b, 5), (d, 4));
            c.Lote(false, (a, 12), (b, 3), (n, 1));

            c.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, c.Usuario));
            c.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, c.Usuario));

            Assert.Equal(new[] { "Falta B 2", "Falta D 4", "Nao consta N 1", "Sobra A 2" }, c.Inconformidades());
        }

        /// <summary>
        /// The close stops in three cases, checked in order: an open lot, a configuration missing
        /// one of the three inconformity types, and a branch with no configuration at all. The last
        /// is a plain Exception.
        /// </summary>
        [Fact]
        public void EncerrarConferenciaParaComLoteAbertoOuSemConfiguracao()
        {
            var c = new CenarioRecebimento();
            c.Lote(true, (c.Produto("A"), 1));
            var ex = Assert.Throws<RegraDeNegocioException>(() => c.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, c.Usuario)));
            Assert.Equal("Você não pode encerrar um recebimento com outros lotes em aberto.", ex.Message);

            // Clearing only the not-listed type is enough to trigger the incomplete-configuration
            // message.
            c.Config.Inconformidade_Receb_Produto_Nao_Consta = null;
            Dados.Repositorio.Salva(c.Config);
            ex = Assert.Throws<RegraDeNegocioException>(() => c.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, c.Usuario)));
            Assert.Equal("Configurações das inconformidades não definidos", ex.Message);

            var semConfig = new CenarioRecebimento(false);
            Assert.Equal("Não foi possível recuperar as configurações da Filial",
                Assert.Throws<Exception>(() => semConfig.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, semConfig.Usuario))).Message);
        }

        /// <summary>
        /// Two notes of A 4 each against one lot of A 6 give one Falta A 2 (8 - 6). Writing to the
        /// ERP then stores 4 on one note and 2 on the other.
        /// </summary>
        [Fact]
        public void EfetuarRecebimentoErpGravaAQuantidadeRecebidaPorNotaEProduto()
        {
            // The scenario branch uses the ERP connection. ger_nfec rows keyed by each note's
            // integration code and the product code are inserted there before the close.
            var c = new CenarioRecebimento(true, Dados.ConexaoErp);
            c.Config.Efetuar_Recebimento_Erp = true;
            Dados.Repositorio.Salva(c.Config);
            string codigo = Dados.Unico("A"), n1 = Dados.Unico("N"), n2 = Dados.Unico("N");
            var a = Dados.NovoProduto(c.Filial, codigo);
            c.Nota(n1, (a, 4));
            c.Nota(n2, (a, 4));
            c.Lote(false, (a, 6));
            Dados.Erp("insert into ger_nfec values ('" + n1 + "', '" + codigo + "', null), ('" + n2 + "', '" + codigo + "', null)");
            c.NaSessao((sessao, recebimento) => new RecebimentoOP().EncerarConferencia(sessao, recebimento, c.Usuario));
            Assert.Equal(new[] { "Falta A 2" }, c.Inconformidades());

            c.NaSessao((sessao, recebimento) => new RecebimentoOP().EfetuarRecebimentoErp(sessao, recebimento));
            // The quantities are compared sorted, so the test does not fix which note gets the 2.
            Assert.Equal(new decimal?[] { 2, 4 }, QuantidadesErp(n1, n2));

            // With Efetuar_Recebimento_Erp off and the quantities reset to null, the call leaves
            // them null.
            c.Config.Efetuar_Recebimento_Erp = false;
            Dados.Repositorio.Salva(c.Config);
            Dados.Erp("update ger_nfec set nf_qtrecebida = null where nf_lanc in ('" + n1 + "', '" + n2 + "')");
            c.NaSessao((sessao, recebimento) => new RecebimentoOP().EfetuarRecebimentoErp(sessao, recebimento));
            Assert.Equal(new decimal?[] { null, null }, QuantidadesErp(n1, n2));
        }

        /// <summary>
        /// Opens its own session on the ERP connection and returns the received quantity of both
        /// notes, sorted by value.
        /// </summary>
        private static decimal?[] QuantidadesErp(string n1, string n2)
        {
            using (var sessao = FluentNHConfigurationSettings.CreateSessionFactory(Dados.ConexaoErp, FluentNHConfigurationSettings.TipoBanco.Selnelin).OpenSession())
            {
                return sessao.CreateSQLQuery("select nf_qtrecebida from ger_nfec where nf_lanc in ('" + n1 + "', '" + n2 + "') order by nf_qtrecebida").List<decimal?>().ToArray();
            }
        }
    }

    public class AlocacaoOPTests
    {
        /// <summary>
        /// Renders each allocation row as the first character of the product reference and its
        /// quantity cut to an integer, sorted, so rows read like "A 4".
        /// </summary>
        private static string[] Linhas(ALC_Alocacao alocacao)
        {
            return Dados.Repositorio.Consulta<ALC_Alocacao_Produto>(x => x.Alocacao == alocacao).ToList()
                .Select(x => x.Produto.Referencia.Substring(0, 1) + " " + decimal.ToInt32(x.Quantidade)).OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// The lots collect A 6, B 3 and N 2. The surplus of A 2 and the not-listed N 2 are
        /// subtracted, giving A 4 and no N row. The shortage of B 1 is not subtracted, so B stays
        /// 3. The allocation starts open and the receiving's allocation state becomes EmAlocacao.
        /// </summary>
        [Fact]
        public void AlocacaoDoRecebimentoDescontaAsInconformidadesQueNaoSaoFalta()
        {
            var c = new CenarioRecebimento();
            LGT_Produto a = c.Produto("A"), b = c.Produto("B"), n = c.Produto("N");
            c.Lote(false, (a, 5), (b, 3), (n, 2));
            c.Lote(false, (a, 1));
            c.Inconformidade(c.Config.Inconformidade_Receb_Sobra_Produto_Nota, a, 2);
            c.Inconformidade(c.Config.Inconformidade_Receb_Falta_Produto_Nota, b, 1);
            c.Inconformidade(c.Config.Inconformidade_Receb_Produto_Nao_Consta, n, 2);

            var alocacao = new AlocacaoOP().IniciarAlocacaoRecebimento(c.Recebimento, c.Usuario);
            Dados.Repositorio.NovaSessao();
            Assert.Equal(new[] { "A 4", "B 3" }, Linhas(alocacao));
            Assert.Equal(SituacaoAlocacao.Aberta, alocacao.Situacao);
            Assert.Equal(SituacaoAlocacaoConferenciaRecebimento.EmAlocacao, Dados.Repositorio.Retorna<RCB_Recebimento>(c.Recebimento.Id_Recebimento).Situacao_Alocacao);
        }

        /// <summary>
        /// Only the given lot and its own inconformities count: A 5 minus its surplus of 1 gives A
        /// 4, and the allocation points to that lot.
        /// </summary>
        [Fact]
        public void AlocacaoDoLoteLevaSoOLoteENadaParaAlocarLanca()
        {
            var c = new CenarioRecebimento();
            LGT_Produto a = c.Produto("A"), b = c.Produto("B");
            var lote = c.Lote(false, (a, 5));
            var outro = c.Lote(false, (b, 2));
            c.Inconformidade(c.Config.Inconformidade_Receb_Sobra_Produto_Nota, a, 1, lote);
            c.Inconformidade(c.Config.Inconformidade_Receb_Sobra_Produto_Nota, b, 2, outro);

            var alocacao = new AlocacaoOP().IniciarAlocacaoRecebimentoLote(lote);
            Dados.Repositorio.NovaSessao();
            Assert.Equal(new[] { "A 4" }, Linhas(alocacao));
            Assert.Equal(lote.Id_Recebimento_Lote, alocacao.Recebimento_Lote.Id_Recebimento_Lote);

            // The other lot holds B 2 with a surplus of B 2, leaving nothing to allocate, so
            // starting its allocation is refused.
            var ex = Assert.Throws<RegraDeNegocioException>(() => new AlocacaoOP().IniciarAlocacaoRecebimentoLote(outro));
            Assert.Equal("Recebimento não possui itens para ser alocado", ex.Message);
        }
    }
}
