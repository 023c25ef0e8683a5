/*
 * Integration tests for the ERP readers and the report queries. The reader tests insert uniquely
 * coded rows into ERP tables and call each listing with the ERP connection name. They then filter
 * the results down to their own codes, because the ERP tables also hold rows from other tests. The
 * rows are chosen so that each filter (dates, key, emission type, document type, stock type,
 * cancellation) keeps some rows and drops others. The report tests write main-database rows on a
 * random day and check which situations and dates each report counts.
 */
using System;
using System.Linq;
using Xunit;
using WelleLio.Dominio.Entidades;
using WelleLio.Integracao.SelneLin.Integradores;
using WelleLio.Relatorio.Alocacao;
using WelleLio.Relatorio.Recebimento;
using WelleLio.Relatorio.Separacao;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Monitor.Tests
{
    public class IntegradoresSelnelinTests
    {
        private const string Erp = Dados.ConexaoErp;

        [Fact]
        public void ProdutosEEstoquesDoErp()
        {
            // Four products cover the date filter: novo is registered now, antigo and alterado in
            // the past with alterado changed now, and semReferencia is new but has no reference.
            string novo = Dados.Unico("P"), antigo = Dados.Unico("P"), alterado = Dados.Unico("P"), semReferencia = Dados.Unico("P"), local = Dados.Unico("L"), oficina = Dados.Unico("L");
            // The description is padded with spaces so trimming can be checked.
            Dados.ProdutoErp(novo, " Filtro ", local, 3);
            Dados.Erp("insert into ger_pd (pd_cd, pd_ds, pd_unid, pd_dtcad, pd_dtalt, pd_referencia) values ('" + antigo + "', 'A', 'UN', '2000-01-01', null, 'RA'), ('"
                + alterado + "', 'B', 'UN', '2000-01-01', now(), 'RB'), ('" + semReferencia + "', 'C', 'UN', now(), null, null)");
            Dados.Erp("insert into tab_est values ('OF', 'Oficina', 'OF') on conflict do nothing");
            Dados.Erp("insert into ead_pdloc values ('" + oficina + "', 'Oficina')");
            // novo also has stock in the OF type, and antigo's PE stock is dated in the past.
            Dados.Erp("insert into ger_pde values ('" + novo + "', 'OF', '" + oficina + "', 1, 0, now(), null), ('" + antigo + "', 'PE', '" + local + "', 2, 0, '2000-01-01', null)");

            var produto = ProdutoIntegracaoDN.RetornaProduto(Erp, novo);
            // The description comes back trimmed, and the reference is the R-prefixed code written
            // by ProdutoErp.
            Assert.Equal(novo + "|Filtro|R" + novo + "|UN", produto.CodigoProduto + "|" + produto.Descricao + "|" + produto.Referencia + "|" + produto.UnidadeMedida);
            // An unknown code gives null.
            Assert.Null(ProdutoIntegracaoDN.RetornaProduto(Erp, Dados.Unico("X")));
            // A product without a reference is still returned, with Referencia null.
            Assert.Null(ProdutoIntegracaoDN.RetornaProduto(Erp, semReferencia).Referencia);

            var desde = DateTime.Today.AddDays(-1);
            // Since yesterday, only novo (new) and alterado (changed) are listed. antigo is too
            // old, and semReferencia is left out because it lacks a reference, even though it is
            // new.
            Assert.Equal(new[] { alterado, novo }.OrderBy(x => x), ProdutoIntegracaoDN.ListarProdutos(Erp, desde).Select(x => x.CodigoProduto).Where(x => new[] { novo, antigo, alterado, semReferencia }.Contains(x)).OrderBy(x => x));

            var estoques = ProdutoIntegracaoDN.ListarEstoques(Erp);
            // A stock location's Descricao equals its code here, not the 'Local ...' name inserted
            // for it.
            Assert.Contains(estoques, x => x.Codigo == local && x.Descricao == local);
            Assert.Contains(estoques, x => x.Codigo == oficina);

            // Only novo's PE stock, 3 at local, is listed; its OF row at oficina is not.
            Assert.Equal(new[] { local + " 3" }, ProdutoIntegracaoDN.ListarEstoqueProduto(Erp, novo).Select(x => x.CodigoEstoque + " " + decimal.ToInt32(x.Quantidade)));
            // antigo's stock row, dated in the past, keeps it out of the stock listing since
            // yesterday.
            Assert.Equal(new[] { novo }, ProdutoIntegracaoDN.ListarProdutoEstoque(Erp, desde).Select(x => x.CodigoProduto).Where(x => x == novo || x == antigo));
        }

        [Fact]
        public void NotasDeEntradaPorTipoDeDataEFiltros()
        {
            string produto = Dados.Unico("P");
            Dados.ProdutoErp(produto, "Vela");
            // Six entry notes, each meant to be dropped by one filter. Three set only one of the
            // cadastro, emission or entry dates to today, and the rest are dated today but lack a
            // key, carry emission type '9' or use document type RM.
            string cadastro = Dados.Unico("N"), emissao = Dados.Unico("N"), entrada = Dados.Unico("N"), semChave = Dados.Unico("N"), contingencia = Dados.Unico("N"), outroDocumento = Dados.Unico("N");
            // datas fills nf_dtcad, nf_dtemis and nf_dtent in that order, and the note number is '
            // 12 ' with spaces.
            void Nota(string lanc, string datas, string chave = "'CH'", string tipoEmissao = "null", string documento = "'NF'")
            {
                Dados.Erp("insert into ger_nfe (nf_lanc, nf_dtcad, nf_dtemis, nf_dtent, nf_chave_nfeletronica, nf_tipoemissao_nfeletronica, tdoc_cd, est_cd, nf_nr, nf_serie) values ('"
                    + lanc + "', " + datas + ", " + chave + ", " + tipoEmissao + ", " + documento + ", 'PE', ' 12 ', '1')");
            }
            Nota(cadastro, "now(), '2000-01-01', '2000-01-01'");
            Nota(emissao, "'2000-01-01', now(), '2000-01-01'");
            Nota(entrada, "'2000-01-01', '2000-01-01', now()");
            Nota(semChave, "now(), now(), now()", chave: "null");
            Nota(contingencia, "now(), now(), now()", tipoEmissao: "'9'");
            Nota(outroDocumento, "now(), now(), now()", documento: "'RM'");
            Dados.Erp("insert into ger_nfei values ('" + cadastro + "', '" + produto + "', 'PC', 4)");
            var nossas = new[] { cadastro, emissao, entrada, semChave, contingencia, outroDocumento };

            // Lists notes since today for a given date type and set of validation flags, keeping
            // only this test's notes in sorted order.
            string[] Listar(bool validarTipo, bool validarChave, TipoDataNotaEntrada tipoData) =>
                NotaFiscalIntegracaoDN.ListarNotaFiscalEntrada(Erp, DateTime.Today, validarTipo, validarChave, tipoData).Select(x => x.NfLancamento).Where(nossas.Contains).OrderBy(x => x).ToArray();

            // Without validation, the date type selects exactly one of the three single-date
            // notes, and semChave and contingencia, dated today in every column, appear each time.
            // outroDocumento, with document RM, appears in none of the listings.
            Assert.Equal(new[] { cadastro, contingencia, semChave }.OrderBy(x => x), Listar(false, false, TipoDataNotaEntrada.Cadastro));
            Assert.Equal(new[] { contingencia, emissao, semChave }.OrderBy(x => x), Listar(false, false, TipoDataNotaEntrada.Emissao));
            Assert.Equal(new[] { contingencia, entrada, semChave }.OrderBy(x => x), Listar(false, false, TipoDataNotaEntrada.Entrada));
            // With both validations on, semChave is dropped for its null key and contingencia for
            // emission type 9.
            Assert.Equal(new[] { cadastro }, Listar(true, true, TipoDataNotaEntrada.Cadastro));

            var nota = NotaFiscalIntegracaoDN.ListarNotaFiscalEntrada(Erp, DateTime.Today, false, false, TipoDataNotaEntrada.Cadastro).Single(x => x.NfLancamento == cadastro);
            // The note number comes back trimmed, and the item quantity is the 4 inserted in
            // ger_nfei.
            Assert.Equal("12", nota.Numero);
            Assert.Equal(new[] { produto + " 4" }, nota.Itens.Select(x => x.CodigoProduto + " " + decimal.ToInt32(x.Quatidade)));
        }

        [Fact]
        public void NotasDeSaidaSoTS01DoEstoquePE()
        {
            string produto = Dados.Unico("P"), vendedor = Dados.Unico("F"), serie = Dados.Unico("S").Substring(0, 8);
            Dados.ProdutoErp(produto, "Correia");
            Dados.Erp("insert into tab_fun values ('" + vendedor + "', 'Vendedor Um')");
            // Three notes in one series: only the first is TS01 from stock PE. The second is VD01
            // and the third comes from stock OF, so both are excluded.
            Dados.Erp("insert into ger_nfs (nf_serie, nf_nr, fun_cad, nf_dtemis, nf_nota, me_cd, est_cd) values ('" + serie + "', '1', '" + vendedor + "', now(), '501', 'TS01', 'PE'), ('"
                + serie + "', '2', null, now(), '502', 'VD01', 'PE'), ('" + serie + "', '3', null, now(), '503', 'TS01', 'OF')");
            Dados.Erp("insert into ger_nfsi values ('" + serie + "', '1', '" + produto + "', 2)");

            var pedidos = NotaFiscalSaidaIntegracaoDN.ListarNotasFiscaisSaida(Erp, DateTime.Today).Where(x => x.SerieNota == serie).ToList();
            var pedido = Assert.Single(pedidos);
            // CodigoPedido joins nf_nr and the series with a dash, NumeroNota comes from nf_nota,
            // and Vendedor is the tab_fun name of fun_cad.
            Assert.Equal("1-" + serie + "|501|Vendedor Um", pedido.CodigoPedido + "|" + pedido.NumeroNota + "|" + pedido.Vendedor);
            Assert.Equal(new[] { produto + " 2" }, pedido.Itens.Select(x => x.CodigoProduto + " " + decimal.ToInt32(x.Quantidade)));
        }

        [Fact]
        public void PedidosSemItensZeradosEComHora()
        {
            string produto = Dados.Unico("P"), zerado = Dados.Unico("P"), vendedor = Dados.Unico("F"), numero = Dados.Unico("");
            Dados.ProdutoErp(produto, "Filtro");
            Dados.ProdutoErp(zerado, "Vela");
            // pb_hr is 5400, and the assertion below reads it as seconds after midnight: 5400 / 60
            // = 90 minutes added to pb_dt.
            Dados.Erp("insert into blc_pb (fun_cd, pb_nr, pb_dt, pb_hr, pb_impresso) values ('" + vendedor + "', '" + numero + "', current_date, 5400, 'S')");
            // The zero-quantity item must be left out of the order.
            Dados.Erp("insert into blc_pbi (fun_cd, pb_nr, pd_cd, pb_qt) values ('" + vendedor + "', '" + numero + "', '" + produto + "', 2), ('" + vendedor + "', '" + numero + "', '" + zerado + "', 0)");

            var pedido = PedidoIntegracaoDN.ListarPedidos(Erp, DateTime.Today).Single(x => x.CodigoPedido == numero);
            Assert.Equal(DateTime.Today.AddMinutes(90), pedido.DataHoraPedido);
            Assert.Equal(new[] { produto }, pedido.Itens.Select(x => x.CodigoProduto));
        }

        [Fact]
        public void RequisicoesCanceladasFicamDeFora()
        {
            // valida is the only requisition that is not cancelled (fun_canc null) and has rm_via
            // 1. cancelada has fun_canc set, semVia has rm_via 0, and the row for outro reuses
            // valida's number but is cancelled, so the requisition keeps one product.
            string produto = Dados.Unico("P"), outro = Dados.Unico("P"), vendedor = Dados.Unico("F"), valida = Dados.Unico("R"), cancelada = Dados.Unico("R"), semVia = Dados.Unico("R");
            Dados.ProdutoErp(produto, "Filtro");
            Dados.ProdutoErp(outro, "Vela");
            Dados.Erp("insert into tab_fun values ('" + vendedor + "', 'Mecanico')");
            Dados.Erp("insert into sof_rm (pd_cd, rm_nr, fun_cad, os_nr, rm_dt, rm_hr, rm_qt, rm_via, fun_canc) values ('" + produto + "', '" + valida + "', '" + vendedor + "', 'OS1', current_date, 60, 3, 1, null), ('"
                + produto + "', '" + cancelada + "', null, 'OS2', current_date, 60, 1, 1, 'X'), ('" + produto + "', '" + semVia + "', null, 'OS3', current_date, 60, 1, 0, null), ('"
                + outro + "', '" + valida + "', null, 'OS1', current_date, 60, 1, 1, 'X')");

            var requisicoes = OrdemServicoIntegracaoDN.ListarRequisicaoMaterial(Erp, DateTime.Today).Where(x => new[] { valida, cancelada, semVia }.Contains(x.NumeroRequisicao)).ToList();
            var requisicao = Assert.Single(requisicoes);
            Assert.Equal(valida + "|OS1|Mecanico", requisicao.NumeroRequisicao + "|" + requisicao.NumeroOrdemServico + "|" + requisicao.Vendedor);
            var item = Assert.Single(requisicao.Produtos);
            // rm_hr 60 is read as seconds, which gives one minute after midnight; the quantity
            // comes from rm_qt.
            Assert.Equal(DateTime.Today.AddMinutes(1), item.DataHoraRequisicao);
            Assert.Equal(3, item.QuantidadeRequisicao);
        }
    }

    public class RelatoriosTests
    {
        /// <summary>
        /// A random day up to 15000 days after a fixed start, shared by all report tests in a run.
        /// This makes it unlikely that rows from earlier runs fall in the same date range.
        /// </summary>
        private static readonly DateTime Dia = new DateTime(1980, 1, 1).AddDays(new Random().Next(0, 15000));

        [Fact]
        public void AlocacaoContaOsEnderecosDasAlocacoesConcluidas()
        {
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            var produto = Dados.NovoProduto(filial, Dados.Unico("P"));
            LGT_Produto_Endereco_Estoque e = Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, Dados.Unico("E")), 1), f = Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, Dados.Unico("F")), 1);
            void Alocacao(DateTime data, SituacaoAlocacao situacao, params LGT_Produto_Endereco_Estoque[] enderecos)
            {
                var alocacao = Dados.Repositorio.Salva(new ALC_Alocacao { Filial = filial, Usuario = usuario, Data_Alocacao = data, Situacao = situacao });
                foreach (var endereco in enderecos)
                    Dados.Repositorio.Salva(new ALC_Alocacao_Produto_Alocado { Alocacao = alocacao, Produto_Endereco_Estoque = endereco, Quantidade_Alocada = 1 });
            }
            // The concluded allocation touches e twice and f once; the open allocation and the one
            // two days later must not be counted.
            Alocacao(Dia, SituacaoAlocacao.Concluida, e, e, f);
            Alocacao(Dia, SituacaoAlocacao.Aberta, e);
            Alocacao(Dia.AddDays(2), SituacaoAlocacao.Concluida, e);

            // The range from Dia to Dia+1 covers Dia but not Dia+2, so e totals 2 and f totals 1.
            var enderecos = RetornaDadosAlocacao.RetornaEnderecosAlocadas(Dia, Dia.AddDays(1)).ToDictionary(x => x.CodigoEndereco, x => x.Quantidade);
            Assert.Equal(2, enderecos[e.Endereco_Estoque.Codigo]);
            Assert.Equal(1, enderecos[f.Endereco_Estoque.Codigo]);
        }

        [Fact]
        public void RecebimentoNotasRecebimentosEProdutosDosConcluidos()
        {
            var c = new CenarioRecebimento();
            c.Recebimento.Data_Conferencia = Dia;
            c.Recebimento.Situacao = SituacaoRecebimento.Concluido;
            Dados.Repositorio.Salva(c.Recebimento);
            var aberto = new CenarioRecebimento();
            aberto.Recebimento.Data_Conferencia = Dia;
            Dados.Repositorio.Salva(aberto.Recebimento);
            // The note is registered in the ERP 5 hours into Dia, so only the range starting at
            // Dia includes it.
            var nota = c.Nota("N1");
            nota.Data_Hora_Cadastro_ERP = Dia.AddHours(5);
            Dados.Repositorio.Salva(nota);
            LGT_Produto a = c.Produto("A"), b = aberto.Produto("B");
            // Two lots of product a, 2 and 3, in the concluded receipt sum to 5; the open
            // receipt's lot of b is not counted.
            c.Lote(false, (a, 2));
            c.Lote(false, (a, 3));
            aberto.Lote(false, (b, 1));

            Assert.Contains(RetornaDadosRecebimento.RetornaListaNotas(Dia, Dia.AddDays(1)), x => x.IdRecebimento == c.Recebimento.Id_Recebimento);
            Assert.DoesNotContain(RetornaDadosRecebimento.RetornaListaNotas(Dia.AddDays(1), Dia.AddDays(2)), x => x.IdRecebimento == c.Recebimento.Id_Recebimento);
            // A range from Dia to Dia still covers a receipt conferred at Dia.
            var recebimento = RetornaDadosRecebimento.RetornaListaRecebimento(Dia, Dia).Single(x => x.IdRecebimento == c.Recebimento.Id_Recebimento);
            Assert.Equal(SituacaoRecebimento.Concluido, recebimento.Situacao);
            var produtos = RetornaDadosRecebimento.RetornaListaProdutosRecebidos(Dia, Dia);
            Assert.Equal(5, produtos.Single(x => x.IdProduto == a.Id_Produto).Quantidade);
            Assert.DoesNotContain(produtos, x => x.IdProduto == b.Id_Produto);
        }

        [Fact]
        public void SeparacaoPedidosSeparacoesProdutosEEnderecosDasConcluidas()
        {
            var filial = Dados.NovaFilial();
            var usuario = Dados.NovoUsuario(filial);
            var produto = Dados.NovoProduto(filial, Dados.Unico("P"));
            var estoque = Dados.NovoEstoque(produto, Dados.NovoEndereco(filial, Dados.Unico("E")), 9);
            // Saves a separation on Dia with one item at the single stock row.
            SPR_Separacao Separacao(SituacaoSeparacao situacao, decimal quantidade)
            {
                var separacao = Dados.Repositorio.Salva(new SPR_Separacao { Filial = filial, Usuario = usuario, Data_Separacao = Dia, Situacao = situacao });
                Dados.Repositorio.Salva(new SPR_Separacao_Item { Separacao = separacao, Produto_Endereco_Estoque = estoque, Quantidade = quantidade });
                return separacao;
            }
            // Concluded items of 2 and 3 plus an open one of 7; the order links only to the first
            // concluded separation.
            var concluida = Separacao(SituacaoSeparacao.Concluida, 2);
            Separacao(SituacaoSeparacao.Concluida, 3);
            var aberta = Separacao(SituacaoSeparacao.Aberta, 7);
            var pedido = Dados.Repositorio.Salva(new SPR_Pedido { Filial = filial, Separacao = concluida, Numero = "77", Data_Pedido = Dia.AddHours(3), Situacao_Seperacao = SituacaoSeparacaoPedido.Concluida });

            // The order dated 3 hours into Dia is found with its separation's id.
            Assert.Equal(concluida.Id_Separacao, RetornaDadosSeparacao.RetornaListaPedido(Dia, Dia.AddDays(1)).Single(x => x.IdPedido == pedido.Id_Pedido).IdSeparacao);
            // The separation list also includes open separations, with their situation.
            Assert.Contains(RetornaDadosSeparacao.RetornaListaSeparacao(Dia, Dia), x => x.IdSeparacao == aberta.Id_Separacao && x.Situacao == SituacaoSeparacao.Aberta);
            // The product report sums the concluded items, 2 + 3 = 5, and leaves out the open 7.
            Assert.Equal(5, RetornaDadosSeparacao.RetornaListaProdutosSeparados(Dia, Dia).Single(x => x.IdProduto == produto.Id_Produto).Quantidade);
            // The address report for the same stock row gives 2, not the 5 summed for the product.
            Assert.Equal(2, RetornaDadosSeparacao.RetornaEnderecosSeparado(Dia, Dia).Single(x => x.CodigoEndereco == estoque.Endereco_Estoque.Codigo).Quantidade);
        }
    }
}
