/*
 * Integration tests that build rows through Dados and then drive the expedition, audit, label,
 * product and parameter rules against the database. They assert on what those rules persist,
 * return, write or throw. Each test creates its own branch (filial) and unique codes, so tests do
 * not see one another's rows. Operations that need an NHibernate session run inside Dados.NaSessao
 * and reload their entity there by id. Inconformity results are compared as sorted strings from
 * Dados.Descrever, so the assertions do not depend on creation order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NHibernate;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.RegraDeNegocio;
using WelleLio.RegraDeNegocio.Operacoes;
using WelleLio.RegraDeNegocio.Regras.Geral;
using WelleLio.RegraDeNegocio.Regras.Logistica;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Monitor.Tests
{
    /// <summary>
    /// Checks closing an expedition check and closing an audit: which shortage, surplus and
    /// not-listed records each produces, that a second run replaces the first run's records instead
    /// of adding to them, and the guards that stop each close.
    /// </summary>
    public class ExpedicaoAuditoriaOPTests
    {
        /// <summary>
        /// The separation has A 5 and B 2 and the collection has A 3 and N 1, so the expected
        /// records are Falta A 2 (5 - 3), Falta B 2 (nothing collected) and Nao consta N 1
        /// (collected but never separated).
        /// </summary>
        [Fact]
        public void ConferenciaDaExpedicaoGeraFaltaENaoConstaESubstituiAsAnteriores()
        {
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            // Only the two expedition inconformity types are configured for the branch, and the
            // expected descriptions start with the names given here.
            Dados.Repositorio.Salva(new GER_Configuracao
            {
                Filial = filial,
                Inconformidade_Exp_Falta_Produto_Nota = Dados.NovaInconformidade("Falta", TipoInconformidade.Expedicao),
                Inconformidade_Exp_Produto_Nao_Consta = Dados.NovaInconformidade("Nao consta", TipoInconformidade.Expedicao)
            });
            var endereco = Dados.NovoEndereco(filial, "1-A");
            LGT_Produto a = Dados.NovoProduto(filial, Dados.Unico("A")), b = Dados.NovoProduto(filial, Dados.Unico("B")), n = Dados.NovoProduto(filial, Dados.Unico("N"));
            var separacao = Dados.Repositorio.Salva(new SPR_Separacao { Filial = filial, Usuario = usuario, Data_Separacao = DateTime.Today, Situacao = SituacaoSeparacao.Concluida });
            Dados.Repositorio.Salva(new SPR_Separacao_Item { Separacao = separacao, Produto_Endereco_Estoque = Dados.NovoEstoque(a, endereco, 10), Quantidade = 5 });
            Dados.Repositorio.Salva(new SPR_Separacao_Item { Separacao = separacao, Produto_Endereco_Estoque = Dados.NovoEstoque(b, endereco, 10), Quantidade = 2 });
            var expedicao = Dados.Repositorio.Salva(new EXP_Expedicao { Separacao = separacao, Usuario = usuario, Data_Conferencia = DateTime.Today });
            Dados.Repositorio.Salva(new EXP_Expedicao_Coleta { Expedicao = expedicao, Produto = a, Quantidade = 3 });
            Dados.Repositorio.Salva(new EXP_Expedicao_Coleta { Expedicao = expedicao, Produto = n, Quantidade = 1 });

            // The close runs twice and exactly three records are still expected, so a second close
            // replaces the records of the first.
            for (int vez = 0; vez < 2; vez++)
                Dados.NaSessao(sessao => new ExpedicaoOP().EncerarConferencia(sessao, sessao.Get<EXP_Expedicao>(expedicao.Id_Expedicao), usuario));

            Assert.Equal(new[] { "Falta A 2", "Falta B 2", "Nao consta N 1" },
                Dados.Repositorio.Consulta<EXP_Expedicao_Inconformidade>(x => x.Expedicao == expedicao).ToList().Select(x => Dados.Descrever(x.Inconformidade_Geral)).OrderBy(x => x));
            // With no session and no expedition the operation must refuse with a business-rule
            // exception.
            Assert.Throws<RegraDeNegocioException>(() => new ExpedicaoOP().EncerarConferencia(null, null, usuario));
        }

        /// <summary>
        /// Differences are counted per address and product. At e1, X is 5 listed against 3 counted
        /// (Falta X 2) and Y is 2 against 4 (Sobra Y 2). At e2, X is 1 against 0 (Falta X 1), Z is
        /// 3 against 3 (nothing), and Y is counted 1 though it is only listed at e1 (Nao consta Y
        /// 1).
        /// </summary>
        [Fact]
        public void AuditoriaGeraFaltaESobraPorEnderecoEProduto()
        {
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            var config = Dados.Repositorio.Salva(new GER_Configuracao
            {
                Filial = filial,
                Inconformidade_Audit_Falta_Produto = Dados.NovaInconformidade("Falta", TipoInconformidade.Auditoria),
                Inconformidade_Audit_Sobra_Produto = Dados.NovaInconformidade("Sobra", TipoInconformidade.Auditoria),
                Inconformidade_Audit_Produto_Nao_Consta = Dados.NovaInconformidade("Nao consta", TipoInconformidade.Auditoria)
            });
            LGT_Endereco_Estoque e1 = Dados.NovoEndereco(filial, "1-A"), e2 = Dados.NovoEndereco(filial, "2-A");
            LGT_Produto x = Dados.NovoProduto(filial, Dados.Unico("X")), y = Dados.NovoProduto(filial, Dados.Unico("Y")), z = Dados.NovoProduto(filial, Dados.Unico("Z"));
            var auditoria = Dados.Repositorio.Salva(new AUD_Auditoria { Filial = filial, Usuario_Responsavel = usuario, Nome = "Anual", Situacao = SituacaoAuditoria.EmAuditoria, Data_Prevista = DateTime.Today });
            Dados.Repositorio.Salva(new AUD_Auditoria_Item { Auditoria = auditoria, Produto_Endereco_Estoque = Dados.NovoEstoque(x, e1, 5), Quantidade = 5 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Item { Auditoria = auditoria, Produto_Endereco_Estoque = Dados.NovoEstoque(y, e1, 2), Quantidade = 2 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Item { Auditoria = auditoria, Produto_Endereco_Estoque = Dados.NovoEstoque(x, e2, 1), Quantidade = 1 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Item { Auditoria = auditoria, Produto_Endereco_Estoque = Dados.NovoEstoque(z, e2, 3), Quantidade = 3 });
            var lote = Dados.Repositorio.Salva(new AUD_Auditoria_Lote { Auditoria = auditoria, Codigo = "L1", Aberto = true, Data_Hora_Abertura = DateTime.Now });
            Dados.Repositorio.Salva(new AUD_Auditoria_Coleta { Auditoria_Lote = lote, Endereco_Estoque = e1, Produto = x, Quantidade = 3 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Coleta { Auditoria_Lote = lote, Endereco_Estoque = e1, Produto = y, Quantidade = 4 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Coleta { Auditoria_Lote = lote, Endereco_Estoque = e2, Produto = z, Quantidade = 3 });
            Dados.Repositorio.Salva(new AUD_Auditoria_Coleta { Auditoria_Lote = lote, Endereco_Estoque = e2, Produto = y, Quantidade = 1 });

            // Lot L1 is still open, so the first close must fail.
            Assert.Equal("Existem lotes em aberto.", Assert.Throws<RegraDeNegocioException>(() =>
                Dados.NaSessao(sessao => new AuditoriaOP().EncerrarAuditoria(sessao, sessao.Get<AUD_Auditoria>(auditoria.Id_Auditoria), usuario))).Message);

            // Closing the lot in the database is what lets the following closes go through.
            lote.Aberto = false;
            Dados.Repositorio.Salva(lote);
            // The close runs twice again, and the four expected records show that the second run
            // replaces the first.
            for (int vez = 0; vez < 2; vez++)
                Dados.NaSessao(sessao => new AuditoriaOP().EncerrarAuditoria(sessao, sessao.Get<AUD_Auditoria>(auditoria.Id_Auditoria), usuario));
            Assert.Equal(new[] { "Falta X 1", "Falta X 2", "Nao consta Y 1", "Sobra Y 2" },
                Dados.Repositorio.Consulta<AUD_Auditoria_Inconformidade>(i => i.Auditoria == auditoria).ToList().Select(i => Dados.Descrever(i.Inconformidade_Geral)).OrderBy(i => i));

            // With the branch configuration deleted, the close fails with a plain Exception rather
            // than a business-rule one.
            Dados.Repositorio.Exclui(Dados.Repositorio.Retorna<GER_Configuracao>(config.Id_Configuracao));
            Assert.Equal("Não foi possível recuperar as configurações da Filial", Assert.Throws<Exception>(() =>
                Dados.NaSessao(sessao => new AuditoriaOP().EncerrarAuditoria(sessao, sessao.Get<AUD_Auditoria>(auditoria.Id_Auditoria), usuario))).Message);
        }
    }

    /// <summary>
    /// Prints labels to a printer whose Caminho is a temporary file, then reads back the text
    /// written to it.
    /// </summary>
    public class EtiquetasOPTests
    {
        /// <summary>
        /// Saves a product label with the given template and one parameter per type, numbered 1, 2,
        /// 3 in argument order. It then opens a new session and reloads the label, so the label
        /// comes back with the saved parameter rows.
        /// </summary>
        private static GER_Etiqueta Etiqueta(string codigoFonte, params TipoParametroEtiqueta[] tipos)
        {
            var etiqueta = Dados.Repositorio.Salva(new GER_Etiqueta { Descricao = "Etiqueta", Tipo_Etiqueta = TipoEtiqueta.Produto, Codigo_Fonte = codigoFonte });
            for (int i = 0; i < tipos.Length; i++)
                Dados.Repositorio.Salva(new GER_Etiqueta_Parametro { Etiqueta = etiqueta, Sequencia = (short)(i + 1), Tipo_Parametro = tipos[i] });
            Dados.Repositorio.NovaSessao();
            return Dados.Repositorio.Retorna<GER_Etiqueta>(etiqueta.Id_Etiqueta);
        }

        [Fact]
        public void TextoDaEtiquetaVaiParaOCaminhoDaImpressora()
        {
            var filial = Dados.NovaFilial();
            string codigo = Dados.Unico("7");
            var produto = Dados.NovoProduto(filial, codigo, "AB 12");
            produto.Descricao = "Válvula AB 12";
            Dados.Repositorio.Salva(produto);
            var endereco = Dados.NovoEndereco(filial, "01-A-02");
            // The reserve stock at 09-Z is created first, so the test shows that the label still
            // picks the non-reserve address.
            Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, "09-Z"), 1, TipoEnderecoEstoque.Reserva);
            Dados.NovoEstoque(produto, endereco, 1);
            var impressora = new GER_Impressora { Caminho = Path.GetTempFileName() };

            // Parameters 1 to 5 are code, reference, description, stock address and date-time,
            // filling <parametro1> to <parametro5> in that order.
            var etiqueta = Etiqueta("^<parametro1>|<parametro2>|<parametro3>|<parametro4>|<parametro5>", TipoParametroEtiqueta.CodigoProduto,
                TipoParametroEtiqueta.ReferenciaProduto, TipoParametroEtiqueta.DescricaoProduto, TipoParametroEtiqueta.CodigoEnderecoEstoque, TipoParametroEtiqueta.DataHora);
            new EtiquetasOP().ImprimirEtiquetaProduto(etiqueta, produto, impressora);
            // The expected text has the reference without its space (AB12), the description as
            // "Válvula ", the address 01-A-02 rather than the reserve 09-Z, and the date-time in
            // dd/dd/dd dd:dd digit groups.
            Assert.Matches("^\\^" + codigo + @"\|AB12\|Válvula \|01-A-02\|\d\d/\d\d/\d\d \d\d:\d\d$", File.ReadAllText(impressora.Caminho));

            // For an address label only the address parameter is filled, and the product-code
            // placeholder stays as literal text. The Equal on the whole file shows the earlier
            // text was replaced, not appended to.
            new EtiquetasOP().ImprimirEtiquetaEndereco(Etiqueta("<parametro1> <parametro2>", TipoParametroEtiqueta.CodigoEnderecoEstoque, TipoParametroEtiqueta.CodigoProduto), endereco, impressora);
            Assert.Equal("01-A-02 <parametro2>", File.ReadAllText(impressora.Caminho));
        }

        /// <summary>
        /// The three guards are checked one by one, each with its own message: missing label,
        /// missing product and missing address.
        /// </summary>
        [Fact]
        public void SemEtiquetaProdutoOuEnderecoLanca()
        {
            // The label is unsaved, with an empty template and an empty parameter list, so only
            // the null product or address can cause the failure.
            var etiqueta = new GER_Etiqueta { Codigo_Fonte = "", Parametros = new List<GER_Etiqueta_Parametro>() };
            var impressora = new GER_Impressora { Caminho = Path.GetTempFileName() };
            Assert.Equal("Etiqueta não selecionada", Assert.Throws<RegraDeNegocioException>(() => new EtiquetasOP().ImprimirEtiquetaProduto(null, new LGT_Produto(), impressora)).Message);
            Assert.Equal("Produto inválido", Assert.Throws<RegraDeNegocioException>(() => new EtiquetasOP().ImprimirEtiquetaProduto(etiqueta, null, impressora)).Message);
            Assert.Equal("Endereço de estoque inválido", Assert.Throws<RegraDeNegocioException>(() => new EtiquetasOP().ImprimirEtiquetaEndereco(etiqueta, null, impressora)).Message);
        }
    }

    /// <summary>
    /// Covers ProdutoRN lookups by code and by reference, code cleaning by branch rules, the
    /// barcode and the main address.
    /// </summary>
    public class ProdutoRNTests
    {
        [Fact]
        public void ProdutoPeloCodigoSoNaPropriaFilial()
        {
            PES_Filial filial = Dados.NovaFilial(), outra = Dados.NovaFilial();
            string codigo = Dados.Unico("C");
            var produto = Dados.NovoProduto(filial, codigo);

            // Lookup by code is limited to the given branch, so the same code asked for another
            // branch gives null.
            Assert.Equal(produto.Id_Produto, ProdutoRN.RetornarProdutoPelaFilial(codigo, filial).Id_Produto);
            Assert.Null(ProdutoRN.RetornarProdutoPelaFilial(codigo, outra));
        }

        [Fact]
        public void BuscaPorReferenciaTrataOCodigoETentaEncurtado()
        {
            var filial = Dados.NovaFilial();
            // The branch reading rule removes a leading "K" from scanned codes.
            Dados.Repositorio.Salva(new GER_Configuracao_Leitura_Codigo { Filial = filial, Remover_Char_Inicio = "K" });
            string raiz = Dados.Unico("");
            // The stored reference has a space inside, yet the search for raiz + "345" finds it.
            // The product with raiz + "345" in another branch is not returned.
            var comEspaco = Dados.NovoProduto(filial, Dados.Unico("P"), raiz + " 345");
            var curto = Dados.NovoProduto(filial, Dados.Unico("P"), raiz + "77-01");
            Dados.NovoProduto(Dados.NovaFilial(), Dados.Unico("P"), raiz + "345");

            Assert.Equal(new[] { comEspaco.Id_Produto }, ProdutoRN.RetornaListaProdutos("K" + raiz + "345", filial).List().Select(x => x.Id_Produto));
            // raiz + "77999" matches no reference as a whole. Per the test name, the search then
            // retries with a shortened code and returns the product with reference raiz + "77-01".
            Assert.Equal(new[] { curto.Id_Produto }, ProdutoRN.RetornaListaProdutos(raiz + "77999", filial).List().Select(x => x.Id_Produto));
        }

        [Fact]
        public void CodigoTratadoPelasRegrasDaFilial()
        {
            var filial = Dados.NovaFilial();
            // With no reading configuration for the branch the code comes back unchanged, even its
            // spaces.
            Assert.Equal(" 0AB-C1234 ", ProdutoRN.RetornarCodigoTratado(" 0AB-C1234 ", filial));

            // Every reading rule is set at once, and only the final result "BC12" is asserted.
            Dados.Repositorio.Salva(new GER_Configuracao_Leitura_Codigo
            {
                Filial = filial, Adicionar_Char_Inicio = "0", Adicionar_Char_Fim = "X;Y", Remover_Char = "-", Remover_Char_Inicio = "00",
                Remover_Char_Fim = "Y", Remover_Tamanho_Inicio = 1, Remover_Tamanho_Fim = 1, Tamanho_Maximo_Codigo = 4
            });
            Assert.Equal("BC12", ProdutoRN.RetornarCodigoTratado(" 0AB-C1234 ", filial));

            // TratarCodigo works without a branch: a leading K or P is dropped, while other
            // prefixes such as X stay.
            Assert.Equal("123", ProdutoRN.TratarCodigo("K123"));
            Assert.Equal("9", ProdutoRN.TratarCodigo("P9"));
            Assert.Equal("X1", ProdutoRN.TratarCodigo("X1"));
        }

        [Fact]
        public void CodigoDeBarrasEEnderecoPrincipal()
        {
            var filial = Dados.NovaFilial();
            string codigo = Dados.Unico("7");
            var produto = Dados.NovoProduto(filial, codigo);
            // As for labels, the reserve address is created first, and the main address returned
            // must still be the non-reserve 1-P.
            Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, "9-R"), 1, TipoEnderecoEstoque.Reserva);
            Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, "1-P"), 1);
            var semNada = Dados.Repositorio.Salva(new LGT_Produto { Descricao = "Sem codigo" });

            Assert.Equal(codigo, ProdutoRN.RetornarCodigoBarrasProduto(produto));
            Assert.Equal("1-P", ProdutoRN.RetornaEnderecoEstoqueProduto(produto).Codigo);
            // A product with no code and no stock gives an empty barcode and a null address rather
            // than failing.
            Assert.Equal("", ProdutoRN.RetornarCodigoBarrasProduto(semNada));
            Assert.Null(ProdutoRN.RetornaEnderecoEstoqueProduto(semNada));
        }
    }

    public class ParametroValidacaoTests
    {
        /// <summary>
        /// Five parameters go in one group: a number, text, a boolean, a date and "?", which no
        /// typed reader can parse.
        /// </summary>
        [Fact]
        public void LeiturasTipadasEAlteracao()
        {
            var grupo = Dados.Repositorio.Salva(new GER_Parametro_Grupo { Id_Parametro_Grupo = Dados.Unico("G"), Descricao = "Geral" });
            string numero = Dados.Unico("n"), texto = Dados.Unico("t"), logico = Dados.Unico("b"), data = Dados.Unico("d"), invalido = Dados.Unico("x");
            foreach (var p in new[] { (numero, "42"), (texto, "abc"), (logico, "true"), (data, "2026-01-02"), (invalido, "?") })
                Dados.Repositorio.Salva(new GER_Parametro { Chave = p.Item1, Parametro_Grupo = grupo, Valor = p.Item2 });

            // The same "42" is read as int, long, short and decimal.
            Assert.Equal(42, ParametroHelper.RetornaValorInt(numero));
            Assert.Equal(42L, ParametroHelper.RetornaValorLong(numero));
            Assert.Equal((short)42, ParametroHelper.RetornaValorShort(numero));
            Assert.Equal(42m, ParametroHelper.RetornaValorDecimal(numero));
            Assert.Equal("abc", ParametroHelper.RetornaValorStr(texto));
            Assert.True(ParametroHelper.RetornaValorBool(logico));
            Assert.Equal(new DateTime(2026, 1, 2), ParametroHelper.RetornaValorDateTime(data));

            // Unparsable values, unknown keys and a blank key all give null rather than throwing.
            Assert.Null(ParametroHelper.RetornaValorInt(invalido));
            Assert.Null(ParametroHelper.RetornaValorLong(invalido));
            Assert.Null(ParametroHelper.RetornaValorShort(invalido));
            Assert.Null(ParametroHelper.RetornaValorDecimal(invalido));
            Assert.Null(ParametroHelper.RetornaValorBool(invalido));
            Assert.Null(ParametroHelper.RetornaValorDateTime(invalido));
            Assert.Null(ParametroHelper.RetornaValorStr("nao-existe"));
            Assert.Null(ParametroHelper.RetornaValorInt(" "));

            // AlterarValor returns true and the new value is visible from a fresh session. It
            // returns false for an unknown key or a blank value.
            Assert.True(ParametroHelper.AlterarValor(numero, "43"));
            Dados.Repositorio.NovaSessao();
            Assert.Equal("43", Dados.Repositorio.Consulta<GER_Parametro>(x => x.Chave == numero).Single().Valor);
            Assert.False(ParametroHelper.AlterarValor("nao-existe", "1"));
            Assert.False(ParametroHelper.AlterarValor(numero, " "));
        }

        [Fact]
        public void ColetaSemExpedicaoOuProdutoListaAsDuasRegras()
        {
            // The validator gathers every failed rule before throwing, so a collection with
            // neither expedition nor product reports both messages, in this order.
            var ex = Assert.Throws<RegraDeNegocioException>(() => ValidarEntidadeFactory<EXP_Expedicao_Coleta>.Validar(new EXP_Expedicao_Coleta(), TipoDeValidacao.AoIncluir));
            Assert.Equal(new[] { "Conferência de expedição inválida", "Produto inválido" }, ex.Inconformidades.Select(x => x.Erro));

            // Any non-null expedition and product pass, even unsaved ones.
            ValidarEntidadeFactory<EXP_Expedicao_Coleta>.Validar(new EXP_Expedicao_Coleta { Expedicao = new EXP_Expedicao(), Produto = new LGT_Produto() }, TipoDeValidacao.AoIncluir);

            // a coleta carregada por demanda (proxy) passa pela mesma regra
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            var separacao = Dados.Repositorio.Salva(new SPR_Separacao { Filial = filial, Usuario = usuario, Data_Separacao = DateTime.Today, Situacao = SituacaoSeparacao.Aberta });
            var expedicao = Dados.Repositorio.Salva(new EXP_Expedicao { Separacao = separacao, Usuario = usuario, Data_Conferencia = DateTime.Today });
            var salva = Dados.Repositorio.Salva(new EXP_Expedicao_Coleta { Expedicao = expedicao, Produto = Dados.NovoProduto(filial, Dados.Unico("P")), Quantidade = 1 });
            Dados.NaSessao(sessao =>
            {
                // Load gives an NHibernate proxy, and clearing Produto on it must still trigger
                // the product rule. Only that rule fails, since the expedition is set.
                var coleta = sessao.Load<EXP_Expedicao_Coleta>(salva.Id_Expedicao_Coleta);
                coleta.Produto = null;
                Assert.Equal("Produto inválido", Assert.Throws<RegraDeNegocioException>(() => ValidarEntidadeFactory<EXP_Expedicao_Coleta>.Validar(coleta, TipoDeValidacao.AoIncluir)).Inconformidades.Single().Erro);
                // Evicting detaches the changed collection, so its null Produto is not written
                // when the session ends.
                sessao.Evict(coleta);
            });
        }
    }
}
