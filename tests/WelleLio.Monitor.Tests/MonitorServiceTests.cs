/*
 * Integration tests for the monitor service's import steps, run one at a time against a filial
 * tied to the ERP connection. Each test sets up ERP rows through Dados and invokes a private
 * MonitorService step by name with reflection. It then reads back the rows the step created in the
 * main database: products and their codes, stock addresses and which one is principal, entry notes
 * and items, and orders. A failure on one record is expected in the log file while the remaining
 * records still import.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Util;

namespace WelleLio.Monitor.Tests
{
    public class MonitorServiceTests
    {
        /// <summary>
        /// One service instance per test, built directly; only its private steps are called.
        /// </summary>
        private readonly MonitorService servico = new MonitorService();

        private void Passo(string nome, PES_Filial filial)
        {
            try
            {
                // Steps are private instance methods that take the filial. With a wrong name
                // GetMethod returns null, and the call on it throws NullReferenceException.
                typeof(MonitorService).GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(servico, new object[] { filial });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the step's own exception instead of the reflection wrapper, so the test
                // sees the real failure.
                throw ex.InnerException;
            }
            // A new session makes the following reads see what the step wrote.
            Dados.Repositorio.NovaSessao();
        }

        private static LGT_Produto_Filial ProdutoFilial(PES_Filial filial, string codigo)
        {
            // Finds the product link for this filial by integration code; null when the step did
            // not import it.
            return Dados.Repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == codigo && x.Filial == filial).SingleOrDefault();
        }

        private static LGT_Produto_Endereco_Estoque[] Estoques(LGT_Produto produto)
        {
            // Ordered by Tipo_Endereco, which the assertions expect to list Principal before
            // Reserva.
            return Dados.Repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto).OrderBy(x => x.Tipo_Endereco).ToArray();
        }

        [Fact]
        public void ProdutosImportadosComCodigosEAtualizadosSemDuplicar()
        {
            var filial = Dados.NovaFilial(Dados.ConexaoErp);
            string codigo = Dados.Unico("P");
            // The description is padded with spaces, and the import must trim it.
            Dados.ProdutoErp(codigo, " Filtro ");

            Passo("IntegrarProdutos", filial);
            var produto = ProdutoFilial(filial, codigo).Produto;
            Assert.Equal("Filtro", produto.Descricao);
            // The import stores two codes per product: the ERP code and the reference.
            Assert.Equal(new[] { codigo, "R" + codigo }, Dados.Repositorio.Consulta<LGT_Produto_Codigo>(x => x.Produto == produto).Select(x => x.Codigo).OrderBy(x => x).ToArray());

            // Makes the product old by registration date but changed now, so its change date
            // brings it back into the next product import.
            Dados.Erp("update ger_pd set pd_ds = 'Filtro novo', pd_dtalt = now(), pd_dtcad = '2000-01-01' where pd_cd = '" + codigo + "'");
            Passo("IntegrarEstoqueProduto", filial);
            Passo("IntegrarProdutos", filial);
            Assert.Equal("Filtro novo", ProdutoFilial(filial, codigo).Produto.Descricao);
            // Re-importing updates the existing product instead of adding a second one with the
            // same reference.
            Assert.Equal(1, Dados.Repositorio.Consulta<LGT_Produto>(x => x.Referencia == "R" + codigo).Count());
        }

        [Fact]
        public void ErroEmUmProdutoELogadoEOsOutrosSaoImportados()
        {
            var filial = Dados.NovaFilial(Dados.ConexaoErp);
            string comErro = Dados.Unico("E"), semErro = Dados.Unico("P");
            // A 250-character description makes this product fail, while the other one must still
            // import.
            Dados.ProdutoErp(comErro, new string('x', 250));
            Dados.ProdutoErp(semErro, "Correia");
            // Registration date in the past and change date now, matching the alterado case of the
            // ERP listing.
            Dados.Erp("update ger_pd set pd_dtcad = '2000-01-01', pd_dtalt = now() where pd_cd = '" + comErro + "'");

            Passo("IntegrarProdutos", filial);
            Assert.Null(ProdutoFilial(filial, comErro));
            Assert.NotNull(ProdutoFilial(filial, semErro));
            // The failure is written to the log file along with the product code.
            Assert.Contains("Erro ao importar produto: " + comErro, File.ReadAllText(FileLog.ArquivoLog));

            Passo("IntegrarEstoqueProduto", filial);
            // After only the description is shortened, the next product import brings the product
            // in.
            Dados.Erp("update ger_pd set pd_ds = 'Vela' where pd_cd = '" + comErro + "'");
            Passo("IntegrarProdutos", filial);
            Assert.NotNull(ProdutoFilial(filial, comErro));
        }

        [Fact]
        public void EstoqueCriaEnderecosEPrincipalPassaParaONovoEndereco()
        {
            var filial = Dados.NovaFilial(Dados.ConexaoErp);
            // Address codes start with a number and a dash, which the Point assertion below
            // depends on.
            string codigo = Dados.Unico("P"), antigo = "7-" + Dados.Unico(""), novo = "8-" + Dados.Unico("");
            Dados.ProdutoErp(codigo, "Vela", antigo, 10);
            Dados.Erp("insert into ead_pdloc values ('" + novo + "', 'Novo')");

            Passo("IntegrarProdutos", filial);
            Passo("IntegrarEstoqueProduto", filial);
            var produto = ProdutoFilial(filial, codigo).Produto;
            var estoque = Estoques(produto).Single();
            Assert.Equal(antigo, estoque.Endereco_Estoque.Codigo);
            // Code '7-...' gives Point 7.
            Assert.Equal(7, estoque.Endereco_Estoque.Point);
            Assert.Equal(10, estoque.Quantidade);
            Assert.Equal(Enumerados.TipoEnderecoEstoque.Principal, estoque.Tipo_Endereco);
            // After these steps the filial has a product import time recorded.
            Assert.NotNull(Dados.Repositorio.Retorna<PES_Filial>(filial.Id_Filial).Data_Hora_Ultima_Importacao_Produto);

            // The ERP now keeps the product at the new location with 4 and a new entry date.
            Dados.Erp("update ger_pde set pd_local = '" + novo + "', pd_qt = 4, pd_ultent = now() where pd_cd = '" + codigo + "'");
            Passo("IntegrarEstoqueProduto", filial);
            // The new location becomes Principal with the ERP quantity, and the old one becomes
            // Reserva and keeps its previous 10.
            Assert.Equal(new[] { novo + " Principal 4", antigo + " Reserva 10" },
                Estoques(produto).Select(x => x.Endereco_Estoque.Codigo + " " + x.Tipo_Endereco + " " + decimal.ToInt32(x.Quantidade)));
        }

        [Fact]
        public void NotasImportadasComItensConformeAsConfiguracoesDoMonitor()
        {
            var filial = Dados.NovaFilial(Dados.ConexaoErp);
            // Note import start set to midnight today; emitidaAntes, emitted three days earlier,
            // falls before it.
            filial.Data_Hora_Ultima_Importacao_Nota_Fiscal = DateTime.Today;
            Dados.Repositorio.Salva(filial);
            // Validation flags and the date type come from this configuration: here the key and
            // emission type are checked, and notes are selected by emission date.
            Dados.Repositorio.Salva(new GER_Configuracao { Filial = filial, Monitor_Validar_Chave_Nota = true, Monitor_Validar_Tipo_Emiss_Nota = true, Monitor_Sincr_Tipo_Data_Nota = Enumerados.TipoDataNotaEntrada.Emissao });
            string codigo = Dados.Unico("P"), local = "3-" + Dados.Unico("");
            Dados.ProdutoErp(codigo, "Pastilha", local, 5);
            string movido = Dados.Unico("P"), novoLocal = "5-" + Dados.Unico("");
            // produtoMovido already exists in the main database at address 1-Z with 1, while the
            // ERP keeps it at another location with 6.
            var produtoMovido = Dados.NovoProduto(filial, movido);
            Dados.NovoEstoque(produtoMovido, Dados.NovoEndereco(filial, "1-Z"), 1);
            Dados.ProdutoErp(movido, "Disco", novoLocal, 6);
            string nota = Dados.Unico("N"), semChave = Dados.Unico("N"), contingencia = Dados.Unico("N"), emitidaAntes = Dados.Unico("N");
            foreach (var n in new[] { nota, semChave, contingencia, emitidaAntes })
            {
                // Of the four notes only nota passes: semChave has no key, contingencia has
                // emission type 9, and emitidaAntes was emitted three days ago. All four share
                // number 77 and an item of codigo with 4.
                Dados.Erp("insert into ger_nfe (nf_lanc, nf_chave_nfeletronica, nf_tipoemissao_nfeletronica, nf_dtemis, nf_nr, nf_serie, nf_dtcad, tdoc_cd, est_cd) values ('" + n + "', "
                    + (n == semChave ? "null" : "'CH" + n + "'") + ", " + (n == contingencia ? "'9'" : "null") + ", " + (n == emitidaAntes ? "now() - interval '3 days'" : "now()") + ", '77', '1', now(), 'NFE', 'PE')");
                Dados.Erp("insert into ger_nfei values ('" + n + "', '" + codigo + "', 'PC', 4)");
            }
            Dados.Erp("insert into ger_nfei values ('" + nota + "', '" + movido + "', 'PC', 6)");

            Passo("IntegrarNotasFiscaisEntrada", filial);
            var notas = Dados.Repositorio.Consulta<FIS_Nota_Fiscal>(x => x.Filial == filial).ToList();
            Assert.Equal(new[] { nota }, notas.Select(x => x.Codigo_Integracao).Where(x => x == nota || x == semChave || x == contingencia || x == emitidaAntes));
            var importada = notas.Single(x => x.Codigo_Integracao == nota);
            Assert.Equal("CH" + nota, importada.Chave_Acesso);
            // The key and number come from nf_chave_nfeletronica and nf_nr.
            Assert.Equal(77, importada.Numero);

            // The item that is not produtoMovido's belongs to codigo, a product the note import
            // created, with its stock at local.
            var item = Dados.Repositorio.Consulta<FIS_Nota_Fiscal_Item>(x => x.Nota_Fiscal == importada && x.Produto != produtoMovido).Single();
            Assert.Equal(4, item.Quantidade);
            Assert.Equal(ProdutoFilial(filial, codigo).Produto.Id_Produto, item.Produto.Id_Produto);
            Assert.Equal(local, Estoques(item.Produto).Single().Endereco_Estoque.Codigo);
            // Importing the note's item for produtoMovido moved its principal address to the ERP
            // location with 6 and left 1-Z as Reserva with 1.
            Assert.Equal(new[] { novoLocal + " Principal 6", "1-Z Reserva 1" },
                Estoques(produtoMovido).Select(x => x.Endereco_Estoque.Codigo + " " + x.Tipo_Endereco + " " + decimal.ToInt32(x.Quantidade)));

            var semConfiguracao = Dados.NovaFilial(Dados.ConexaoErp);
            // A filial with no GER_Configuracao imports no notes.
            Passo("IntegrarNotasFiscaisEntrada", semConfiguracao);
            Assert.Empty(Dados.Repositorio.Consulta<FIS_Nota_Fiscal>(x => x.Filial == semConfiguracao));
        }

        [Fact]
        public void PedidosImportadosEErroEmUmPedidoNaoParaOsOutros()
        {
            var filial = Dados.NovaFilial(Dados.ConexaoErp);
            string codigo = Dados.Unico("P"), zerado = Dados.Unico("P"), comErro = Dados.Unico("E"), local = "4-" + Dados.Unico("");
            string vendedor = Dados.Unico("F"), pedidoComErro = "A" + Dados.Unico(""), pedido = "B" + Dados.Unico("");
            Dados.ProdutoErp(codigo, "Filtro", local, 8);
            Dados.ProdutoErp(zerado, "Vela");
            Dados.ProdutoErp(comErro, new string('x', 250));
            Dados.Erp("insert into tab_fun values ('" + vendedor + "', 'Vendedor Um')");
            // pb_hr 3600 seconds is 01:00; the failing order is dated yesterday and the good one
            // today.
            Dados.Erp("insert into blc_pb (fun_cd, pb_nr, pb_dt, pb_hr, pb_impresso) values ('" + vendedor + "', '" + pedidoComErro + "', current_date - 1, 3600, 'S'), ('" + vendedor + "', '" + pedido + "', current_date, 3600, 'S')");
            Dados.Erp("insert into blc_pbi (fun_cd, pb_nr, pd_cd, pb_qt) values ('" + vendedor + "', '" + pedidoComErro + "', '" + comErro + "', 1), ('"
                + vendedor + "', '" + pedido + "', '" + codigo + "', 2), ('" + vendedor + "', '" + pedido + "', '" + zerado + "', 0)");

            Passo("IntegrarPedido", filial);
            // Imported orders are keyed by vendor code, a dash and the order number.
            var importado = Dados.Repositorio.Consulta<SPR_Pedido>(x => x.Codigo_Integracao == vendedor + "-" + pedido && x.Filial == filial).Single();
            Assert.Equal("Vendedor Um", importado.Vendedor);
            // The order time is today plus pb_hr, 1 hour, and new orders start as ASeparar.
            Assert.Equal(DateTime.Today.AddHours(1), importado.Data_Pedido);
            Assert.Equal(Enumerados.SituacaoSeparacaoPedido.ASeparar, importado.Situacao_Seperacao);
            // Only one item is stored: the zero-quantity product is dropped, and the item points
            // at the stock address taken from the ERP.
            var item = Dados.Repositorio.Consulta<SPR_Pedido_Item>(x => x.Pedido == importado).Single();
            Assert.Equal(2, item.Quantidade);
            Assert.Equal(local, item.Produto_Endereco_Estoque.Endereco_Estoque.Codigo);
            // The failing order is logged and does not stop the other one.
            Assert.Contains("Erro ao registrar pedido: " + pedidoComErro, File.ReadAllText(FileLog.ArquivoLog));
            // The filial's last order import time is no later than the failed order's date and
            // hour, yesterday at 01:00.
            Assert.True(Dados.Repositorio.Retorna<PES_Filial>(filial.Id_Filial).Data_Hora_Ultima_Importacao_Pedido <= DateTime.Today.AddDays(-1).AddHours(1));
        }
    }
}
