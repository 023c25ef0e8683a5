using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Framework.Conexao;

namespace WelleLio.Monitor.Tests
{
    public class ConexaoHelperTests
    {
        /// <summary>
        /// Backs up the connections file and deletes it so the test starts with none, then restores
        /// the text in finally even if the test fails; the file must exist beforehand or the first
        /// read throws.
        /// </summary>
        private static void ComArquivoVazio(System.Action teste)
        {
            string original = File.ReadAllText(ConexaoHelper.ArquivoConexoes);
            File.Delete(ConexaoHelper.ArquivoConexoes);
            try { teste(); }
            finally { File.WriteAllText(ConexaoHelper.ArquivoConexoes, original); }
        }

        [Fact]
        public void ConexaoAtivaVoltaComSenhaDecifradaEnquantoOArquivoGuardaACifrada()
        {
            ComArquivoVazio(() =>
            {
                // With no file, loading a name returns null instead of throwing.
                Assert.Null(ConexaoHelper.CarregarConexao("A"));
                // AdicionarConexao and SalvarConexao return a list of error messages, and an empty
                // list means success.
                Assert.Empty(ConexaoHelper.AdicionarConexao(new Xml_Conexao { NomeConexao = "A", SenhaBancoDados = "segredo-a", TipoDeBanco = 4, ConexaoAtiva = 1 }));
                var b = new Xml_Conexao { NomeConexao = "B", SenhaBancoDados = "segredo-b", TipoDeBanco = 4 };
                Assert.Empty(ConexaoHelper.AdicionarConexao(b));
                Assert.Empty(ConexaoHelper.SalvarConexao(b));

                var ativa = ConexaoHelper.RetornaConexaoAtiva();
                Assert.Equal("A", ativa.NomeConexao);
                Assert.Equal("segredo-a", ativa.SenhaBancoDados);
                Assert.Equal("segredo-b", ConexaoHelper.CarregarConexao("B").SenhaBancoDados);
                // Neither password appears in the file text, while the loaders return the original
                // passwords.
                Assert.DoesNotContain("segredo", File.ReadAllText(ConexaoHelper.ArquivoConexoes));
            });
        }

        [Fact]
        public void NomeRepetidoERecusadoEAAtivaMuda()
        {
            ComArquivoVazio(() =>
            {
                ConexaoHelper.AdicionarConexao(new Xml_Conexao { NomeConexao = "A", SenhaBancoDados = "x", ConexaoAtiva = 1 });
                ConexaoHelper.AdicionarConexao(new Xml_Conexao { NomeConexao = "B", SenhaBancoDados = "y", TipoDeBanco = 4 });

                // A repeated name returns one error message and adds nothing: the count stays at
                // two and B keeps password y, not z.
                Assert.Equal(new[] { "Nome de conexão já existente" }, ConexaoHelper.AdicionarConexao(new Xml_Conexao { NomeConexao = "B", SenhaBancoDados = "z" }));
                Assert.Equal(2, ConexaoHelper.CarregarConexoes().conexao.Count);

                // Switching the active connection by id clears the flag on A and keeps B's other
                // fields.
                ConexaoHelper.SalvarConexaoAtiva(ConexaoHelper.CarregarConexao("B").IdConexao);
                Assert.Equal("B", ConexaoHelper.RetornaConexaoAtiva().NomeConexao);
                Assert.Equal(4, ConexaoHelper.RetornaConexaoAtiva().TipoDeBanco);
                Assert.Equal(0, ConexaoHelper.CarregarConexao("A").ConexaoAtiva);
                Assert.Equal("y", ConexaoHelper.CarregarConexao("B").SenhaBancoDados);
            });
        }
    }

    public class EnumHelperTests
    {
        [Fact]
        public void DescricaoOuNomeDoMembro()
        {
            // Concluido comes back as its accented description, and Aberto as text equal to the
            // member name.
            Assert.Equal("Concluído", EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoRecebimento.Concluido, typeof(Enumerados.SituacaoRecebimento)));
            Assert.Equal("Aberto", EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.SituacaoRecebimento.Aberto, typeof(Enumerados.SituacaoRecebimento)));
            Assert.Equal("Em Auditoria", EnumHelper.RetornaDescricaoEnum(Enumerados.SituacaoAuditoria.EmAuditoria));
            Assert.Equal("Encerrada", EnumHelper.RetornaItemEnumerado(Enumerados.SituacaoAuditoria.Encerrada, typeof(Enumerados.SituacaoAuditoria)).Descricao);
        }

        [Fact]
        public void ListaDeItensComTodosETabela()
        {
            var itens = EnumHelper.RetornaListaDeItensDoEnumerado(typeof(Enumerados.TipoEtiqueta), true, false);
            Assert.Equal(new[] { "-1 (Todos)", "1 Produto", "2 Endereço de estoque" }, itens.Select(x => x.ID + " " + x.Descricao));
            // With both flags false only the members are listed, and the UF descriptions are the
            // state abbreviations.
            var siglas = EnumHelper.RetornaListaDeItensDoEnumerado(typeof(Enumerados.UF), false, false).Select(x => x.Descricao).ToList();
            Assert.Contains("BA", siglas);
            Assert.Contains("MS", siglas);

            DataTable tabela = EnumHelper.GerarDataTableEnum(typeof(Enumerados.TipoEtiqueta), false, true);
            // With the flags the other way round, the DataTable starts with a -2 '(selecione)'
            // row, and its columns are named valor and nome.
            Assert.Equal(new[] { "-2 (selecione)", "1 Produto", "2 Endereço de estoque" }, tabela.Rows.Cast<DataRow>().Select(x => x["valor"] + " " + x["nome"]));
        }
    }
}
