/*
 * Runs as a Windows service that, once started, polls in the background and copies products, stock
 * locations, incoming invoices and orders from each branch's external source into the local
 * repository. A background loop wakes every minute, loads all branches and, for each branch with a
 * connection name, runs four import steps in a fixed order. Every step shares the single
 * repository field and calls NovaSessao before its lookups. Each step keeps a per-branch timestamp
 * watermark, so only newer source records are requested. The product step leaves its timestamp in
 * a field, and the stock step, which must run after it, saves that value.
 */
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Util;
using WelleLio.Integracao.Models;
using WelleLio.Integracao.SelneLin.Integradores;
using WelleLio.RegraDeNegocio.Regras.Logistica;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace WelleLio.Monitor
{
    public partial class MonitorService : ServiceBase
    {
        /// <summary>
        /// InitializeComponent creates the components container and sets the service name.
        /// </summary>
        public MonitorService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created once per service instance by the factory and shared by the loop and every import
        /// method, all of which run on the worker thread.
        /// </summary>
        public Framework.Repositorio.IRepositorio<Dominio.IEntidade> repositorio = Framework.Repositorio.RepositorioFactory<Dominio.IEntidade>.CriarRepositorio();
        /// <summary>
        /// Runs the polling loop so that OnStart can return to the service controller without
        /// waiting for the imports.
        /// </summary>
        private BackgroundWorker Bk { get; set; }
        /// <summary>
        /// Set by IntegrarProdutos, either to the moment its pass started or back to the old
        /// watermark after a failed product. IntegrarEstoqueProduto reads it and saves it as the
        /// branch's product watermark, so IntegrarProdutos must run first.
        /// </summary>
        private DateTime dataImportacaoProduto;

        /// <summary>
        /// Only starts the worker. All import work happens later on the worker thread.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                FileLog.GravarLog("Iniciando serviço");
                Bk = new BackgroundWorker();
                Bk.DoWork += Bk_DoWork;
                // Returns at once; Bk_DoWork then runs on a thread-pool thread.
                Bk.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // If the worker could not be set up, the service stops itself and the exception is
                // passed on to the caller.
                Stop();
                throw ex;
            }
        }



        /// <summary>
        /// The while body is the single try/catch statement, so an exception ends only the current
        /// pass: it is logged and the loop sleeps and starts over. The loop has no exit condition.
        /// </summary>
        private void Bk_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            try
            {
                // The sleep comes before the work, so the first import starts one minute after the
                // service starts and each later pass begins a minute after the previous one ends.
                Thread.Sleep(60000);


                repositorio.NovaSessao();

                // All branches are loaded on every pass, so a connection name added to a branch is
                // picked up on the next pass.
                List<PES_Filial> filiais = repositorio.Consulta<PES_Filial>().ToList();

                // An exception thrown by the stock or invoice steps, which have no catch of their
                // own, skips the remaining steps and branches until the next pass.
                foreach (var filial in filiais)
                    {
                        // A branch without a connection name has no external source and is
                        // skipped.
                        if (!string.IsNullOrEmpty(filial.Nome_Conexao))
                        {
                            // Products are imported first so the stock step can find the
                            // product-branch links and save the timestamp recorded here.
                            FileLog.GravarLog("Importando produtos");
                            IntegrarProdutos(filial);

                            FileLog.GravarLog("Importando estoque");
                            IntegrarEstoqueProduto(filial);

                            FileLog.GravarLog("Importando notas fiscais");
                            IntegrarNotasFiscaisEntrada(filial);

                            FileLog.GravarLog("Importando pedido");
                            IntegrarPedido(filial);
                        }
                    }

            }
            catch (Exception ex)
            {
                    // Only the message is logged. The loop then goes on with the next sleep.
                    FileLog.GravarLog(ex.Message);
            }
        }



        /// <summary>
        /// Resolves each changed source product in three cases. If this branch already has a link
        /// with that integration code, the product's fields are updated. If another branch has the
        /// code, a new link to the same product is made. Otherwise a product, a link and two code
        /// rows are created. This method does not save the watermark.
        /// </summary>
        private void IntegrarProdutos(PES_Filial filial)
        {
            // A null watermark becomes DateTime.MinValue, so the first run requests every product.
            DateTime dataUltimaIntegracao = filial.Data_Hora_Ultima_Importacao_Produto ?? new DateTime();
            // Taken before the listing is requested, so records that change while this pass runs
            // lie after the timestamp that will be saved.
            dataImportacaoProduto = DateTime.Now;

            foreach (ProdutoModel prod in ProdutoIntegracaoDN.ListarProdutos(filial.Nome_Conexao, dataUltimaIntegracao))
            {
                try
                {

                    // Each product is handled in its own session and its own try block, so one
                    // failing product does not stop the others.
                    repositorio.NovaSessao();
                    LGT_Produto_Filial produtoFilial = repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == prod.CodigoProduto && x.Filial == filial).FirstOrDefault();

                    if (produtoFilial == null)
                    {
                        // No link for this branch, so any branch's link with the same code is
                        // looked for, to reuse its product.
                        produtoFilial = repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == prod.CodigoProduto).FirstOrDefault();

                        if (produtoFilial == null)
                        {
                            LGT_Produto produto = new LGT_Produto();
                            // A null or empty description is stored as an empty string; otherwise
                            // it is trimmed.
                            produto.Descricao = !string.IsNullOrEmpty(prod.Descricao) ? prod.Descricao.Trim() : "";
                            produto.Unidade_Medida = prod.UnidadeMedida;
                            produto.Referencia = prod.Referencia;
                            repositorio.Salva(produto);

                            produtoFilial = new LGT_Produto_Filial();
                            produtoFilial.Produto = produto;
                            produtoFilial.Filial = filial;
                            produtoFilial.Codigo_Integracao = prod.CodigoProduto;
                            repositorio.Salva(produtoFilial);

                            // A code row is added only if no row with this code exists yet, for
                            // any product.
                            LGT_Produto_Codigo codProd = repositorio.Consulta<LGT_Produto_Codigo>(x => x.Codigo == prod.CodigoProduto).FirstOrDefault();

                            if (codProd == null)
                            {
                                codProd = new LGT_Produto_Codigo();
                                codProd.Produto = produto;
                                codProd.Codigo = prod.CodigoProduto;
                                repositorio.Salva(codProd);
                            }

                            // The product's reference is registered as a second code, under the
                            // same rule.
                            codProd = repositorio.Consulta<LGT_Produto_Codigo>(x => x.Codigo == prod.Referencia).FirstOrDefault();

                            if (codProd == null)
                            {
                                codProd = new LGT_Produto_Codigo();
                                codProd.Produto = produto;
                                codProd.Codigo = prod.Referencia;
                                repositorio.Salva(codProd);
                            }
                        }
                        else
                        {
                            // The product found through another branch is linked to this branch.
                            // Its description, unit and reference are not updated in this case.
                            LGT_Produto_Filial novoProdutoFilial = new LGT_Produto_Filial();
                            novoProdutoFilial.Produto = produtoFilial.Produto;
                            novoProdutoFilial.Filial = filial;
                            novoProdutoFilial.Codigo_Integracao = prod.CodigoProduto;
                            repositorio.Salva(novoProdutoFilial);
                        }
                    }
                    else
                    {
                        // Only the product fields are refreshed. The links and code rows stay as
                        // they are.
                        produtoFilial.Produto.Descricao = !string.IsNullOrEmpty(prod.Descricao) ? prod.Descricao.Trim() : "";
                        produtoFilial.Produto.Unidade_Medida = prod.UnidadeMedida;
                        produtoFilial.Produto.Referencia = prod.Referencia;
                        repositorio.Salva(produtoFilial.Produto);
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's message is preferred because it usually holds the
                    // underlying cause.
                    string erro = ex.Message;
                    if (ex.InnerException != null)
                    {
                        erro = ex.InnerException.Message;
                    }
                    FileLog.GravarLog("Erro ao importar produto: " + prod.CodigoProduto + " Mensgem do erro: " + erro);
                    // The saved watermark goes back to its old value, so the whole batch,
                    // including this product, is requested again next pass. Nothing later in the
                    // loop resets it, so even if later products succeed, the rollback holds.
                    dataImportacaoProduto = dataUltimaIntegracao;
                }
            }
        }

        /// <summary>
        /// First makes sure every stock location listed by the source exists for the branch,
        /// without updating existing ones. Then, for each product-stock record changed since the
        /// product watermark, it records the quantity and marks that location as the product's
        /// principal one. Source records whose product link or location is not found are skipped.
        /// </summary>
        private void IntegrarEstoqueProduto(PES_Filial filial)
        {

            // This reads the old watermark, because the branch field is written only at the end of
            // this method.
            DateTime dataUltimaIntegracao = filial.Data_Hora_Ultima_Importacao_Produto ?? new DateTime();

            foreach (EstoqueModel item in ProdutoIntegracaoDN.ListarEstoques(filial.Nome_Conexao))
            {
                repositorio.NovaSessao();
                LGT_Endereco_Estoque endereco = repositorio.Consulta<LGT_Endereco_Estoque>(x => x.Codigo == item.Codigo && x.Filial == filial).FirstOrDefault();

                if (endereco == null)
                {
                    endereco = new LGT_Endereco_Estoque();
                    endereco.Codigo = item.Codigo.Trim();
                    endereco.Descricao = item.Descricao.Trim();
                    endereco.Filial = filial;
                    // The Point value comes from the number in front of the first hyphen of the
                    // code.
                    endereco.Point = RetornarPointEndereco(item.Codigo);
                    repositorio.Salva(endereco);
                }
            }

            foreach (ProdutoEstoqueModel prodEstoqueDN in ProdutoIntegracaoDN.ListarProdutoEstoque(filial.Nome_Conexao, dataUltimaIntegracao))
            {
                repositorio.NovaSessao();
                LGT_Produto_Filial produtoFilial = repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == prodEstoqueDN.CodigoProduto && x.Filial == filial).FirstOrDefault();


                if (produtoFilial != null)
                {
                    // The location must already exist; the first loop above creates the ones the
                    // source lists.
                    LGT_Endereco_Estoque endereco = repositorio.Consulta<LGT_Endereco_Estoque>(x => x.Codigo == prodEstoqueDN.CodigoEstoque && x.Filial == filial).FirstOrDefault();

                    if (endereco != null)
                    {
                        LGT_Produto_Endereco_Estoque produtoEstoque = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Endereco_Estoque == endereco && x.Produto == produtoFilial.Produto).FirstOrDefault();

                        // A product-location row is created the first time this pair appears, and
                        // reused after that.
                        if (produtoEstoque == null)
                        {
                            produtoEstoque = new LGT_Produto_Endereco_Estoque();
                            produtoEstoque.Produto = produtoFilial.Produto;
                            produtoEstoque.Endereco_Estoque = endereco;
                        }


                        // The location just processed becomes Principal, and every other location
                        // of the product in this branch is set to Reserva. If the source lists a
                        // product at locations 01 and then 02, 02 ends up Principal and 01
                        // Reserva.
                        produtoEstoque.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Principal;
                        produtoEstoque.Quantidade = prodEstoqueDN.Quantidade;
                        repositorio.Salva(produtoEstoque);

                        List<LGT_Produto_Endereco_Estoque> produtoEnderecos = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produtoFilial.Produto && x.Endereco_Estoque.Filial == produtoFilial.Filial && x.Id_Produto_Endereco_Estoque != produtoEstoque.Id_Produto_Endereco_Estoque).ToList();

                        foreach (LGT_Produto_Endereco_Estoque registro in produtoEnderecos)
                        {
                            registro.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Reserva;
                            repositorio.Salva(registro);
                        }
                    }
                }
            }

            // Saves the timestamp chosen by IntegrarProdutos in this pass. If this method throws
            // first, the watermark is not moved and both products and stock are requested again
            // next pass.
            filial.Data_Hora_Ultima_Importacao_Produto = dataImportacaoProduto;
            repositorio.Salva(filial);
        }

        /// <summary>
        /// Returns the whole number in front of the first hyphen, or 0 if that part is not a
        /// number. For example, "12-A-3" gives 12, "7" gives 7 and "A-12" gives 0.
        /// </summary>
        private int RetornarPointEndereco(string codigoEndereco)
        {
            string[] valores = codigoEndereco.Split('-');

            if (valores.Length > 0)
            {
                int retorno = 0;

                if (int.TryParse(valores[0], out retorno))
                {
                    return retorno;
                }
            }

            return 0;
        }

        /// <summary>
        /// Imports incoming invoices for the branch. Invoices already stored with the same entry
        /// code are skipped without being updated. Each new invoice is stored with its items, and
        /// any missing products and stock locations are created along the way. Without a
        /// configuration row for the branch, nothing is imported and the watermark stays as it is.
        /// </summary>
        private void IntegrarNotasFiscaisEntrada(PES_Filial filial)
        {
            DateTime datetimeintegracao = filial.Data_Hora_Ultima_Importacao_Nota_Fiscal ?? new DateTime();

            GER_Configuracao config = repositorio.Consulta<GER_Configuracao>(x => x.Filial == filial).FirstOrDefault();
            if (config == null)
                return;

            // The three configuration values are passed to the source listing unchanged.
            foreach (NotaFiscalModel notaDN in NotaFiscalIntegracaoDN.ListarNotaFiscalEntrada(filial.Nome_Conexao, datetimeintegracao, config.Monitor_Validar_Tipo_Emiss_Nota, config.Monitor_Validar_Chave_Nota, config.Monitor_Sincr_Tipo_Data_Nota))
            {
                repositorio.NovaSessao();

                FIS_Nota_Fiscal nota = repositorio.Consulta<FIS_Nota_Fiscal>(x => x.Codigo_Integracao == notaDN.NfLancamento && x.Filial == filial).FirstOrDefault();
                // Only invoices not yet stored are processed, so invoices that are listed again
                // are not duplicated.
                if (nota == null)
                {
                    nota = new FIS_Nota_Fiscal();
                    nota.Filial = filial;
                    nota.Codigo_Integracao = notaDN.NfLancamento;
                    nota.Chave_Acesso = notaDN.ChaveAcesso;
                    nota.Data_Hora_Emissao = notaDN.DataEmissao;
                    nota.Data_Hora_Cadastro_ERP = notaDN.DataHoraCadastro;
                    nota.Data_Hora_Entrada = notaDN.DataHoraEntrada;
                    int numero = 0;
                    // A number that cannot be parsed is stored as 0.
                    int.TryParse(notaDN.Numero, out numero);
                    nota.Numero = numero;
                    nota.Serie = notaDN.Serie;
                    repositorio.Salva(nota);

                    // Item sequence numbers start at 1 for every invoice and grow by one for each
                    // item.
                    short sequencia = 1;
                    foreach (var item in notaDN.Itens)
                    {
                        // If no product is found for the code in this branch, the fallbacks below
                        // look for the code in other branches and then in the source.
                        LGT_Produto produto = ProdutoRN.RetornarProdutoPelaFilial(item.CodigoProduto, filial);
                        if (produto == null)
                        {
                            LGT_Produto_Filial prodFil = repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == item.CodigoProduto).FirstOrDefault();
                            if (prodFil != null)
                            {
                                LGT_Produto_Filial novoProdutoFilial = new LGT_Produto_Filial();
                                novoProdutoFilial.Produto = prodFil.Produto;
                                novoProdutoFilial.Codigo_Integracao = prodFil.Codigo_Integracao;
                                novoProdutoFilial.Filial = filial;
                                repositorio.Salva(novoProdutoFilial);
                                produto = prodFil.Produto;
                            }
                            else
                            {
                                // The product is fetched from the source and created with its
                                // link. Here both code rows are saved without first looking for
                                // existing rows with the same codes.
                                ProdutoModel prodDN = ProdutoIntegracaoDN.RetornaProduto(filial.Nome_Conexao, item.CodigoProduto);
                                produto = new LGT_Produto();
                                produto.Descricao = !string.IsNullOrEmpty(prodDN.Descricao) ? prodDN.Descricao.Trim() : "";
                                produto.Unidade_Medida = prodDN.UnidadeMedida;
                                produto.Referencia = prodDN.Referencia;
                                repositorio.Salva(produto);

                                prodFil = new LGT_Produto_Filial();
                                prodFil.Produto = produto;
                                prodFil.Filial = filial;
                                prodFil.Codigo_Integracao = item.CodigoProduto;
                                repositorio.Salva(prodFil);

                                LGT_Produto_Codigo codigo = new LGT_Produto_Codigo();
                                codigo.Produto = produto;
                                codigo.Codigo = item.CodigoProduto;
                                repositorio.Salva(codigo);

                                codigo = new LGT_Produto_Codigo();
                                codigo.Produto = produto;
                                codigo.Codigo = prodDN.Referencia;
                                repositorio.Salva(codigo);
                            }

                        }


                        LGT_Produto_Endereco_Estoque produtoEnderecoEstoque = null;


                        // Synchronizes this product's stock from the source. Locations it does not
                        // know yet are created with the code as their description. After the loop,
                        // the variable holds the row of the last location listed.
                        foreach (ProdutoEstoqueModel produtoEstoqueDN in ProdutoIntegracaoDN.ListarEstoqueProduto(filial.Nome_Conexao, item.CodigoProduto))
                        {
                            LGT_Endereco_Estoque endereco = repositorio.Consulta<LGT_Endereco_Estoque>(x => x.Codigo == produtoEstoqueDN.CodigoEstoque && x.Filial == filial).FirstOrDefault();
                            if (endereco == null)
                            {
                                endereco = new LGT_Endereco_Estoque();
                                endereco.Codigo = produtoEstoqueDN.CodigoEstoque;
                                endereco.Descricao = produtoEstoqueDN.CodigoEstoque;
                                endereco.Filial = filial;
                                endereco.Point = RetornarPointEndereco(produtoEstoqueDN.CodigoEstoque);
                                repositorio.Salva(endereco);
                            }

                            produtoEnderecoEstoque = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto && x.Endereco_Estoque == endereco).FirstOrDefault();

                            if (produtoEnderecoEstoque == null)
                            {
                                produtoEnderecoEstoque = new LGT_Produto_Endereco_Estoque();
                                produtoEnderecoEstoque.Endereco_Estoque = endereco;
                                produtoEnderecoEstoque.Produto = produto;
                            }

                            produtoEnderecoEstoque.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Principal;
                            produtoEnderecoEstoque.Quantidade = produtoEstoqueDN.Quantidade;

                            repositorio.Salva(produtoEnderecoEstoque);
                        }

                        // If the source listed no stock for the product, no location is changed.
                        // The invoice item is still saved below.
                        if (produtoEnderecoEstoque != null)
                        {
                            List<LGT_Produto_Endereco_Estoque> produtoEnderecos = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto && x.Endereco_Estoque.Filial == filial && x.Id_Produto_Endereco_Estoque != produtoEnderecoEstoque.Id_Produto_Endereco_Estoque).ToList();

                            foreach (LGT_Produto_Endereco_Estoque registro in produtoEnderecos)
                            {
                                registro.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Reserva;
                                repositorio.Salva(registro);
                            }
                        }

                        // The item refers to the product directly, not to a stock location, so it
                        // is saved whether or not any stock was found.
                        FIS_Nota_Fiscal_Item itemRegistro = new FIS_Nota_Fiscal_Item();
                        itemRegistro.Nota_Fiscal = nota;
                        itemRegistro.Sequencia = sequencia;
                        itemRegistro.Produto = produto;
                        itemRegistro.Quantidade = item.Quatidade;
                        repositorio.Salva(itemRegistro);

                        sequencia++;
                    }

                    // The watermark follows the entry time of each new invoice in the order the
                    // source lists them. Skipped invoices do not move it, and if there are no new
                    // invoices it keeps its old value.
                    datetimeintegracao = notaDN.DataHoraCadastro;
                }
            }

            filial.Data_Hora_Ultima_Importacao_Nota_Fiscal = datetimeintegracao;
            repositorio.Salva(filial);
        }

        /// <summary>
        /// Creates or updates each order changed since the branch's order watermark, together with
        /// its items. Each order has its own try block. The watermark goes to the last order's
        /// date, or to the earliest failed order's date if that is earlier, so failed orders are
        /// requested again.
        /// </summary>
        private void IntegrarPedido(PES_Filial filial)
        {

            DateTime dataUltimaIntegracao = filial.Data_Hora_Ultima_Importacao_Pedido ?? new DateTime();
            // Null until an order fails. It then holds the earliest failing order date of this
            // pass.
            DateTime? dataPedidoComErro = null;

            foreach (PedidoModel pedidoDN in PedidoIntegracaoDN.ListarPedidos(filial.Nome_Conexao, dataUltimaIntegracao))
            {
                repositorio.NovaSessao();
                try
                {
                    // The key joins the employee code and the order code, for example "15" and
                    // "3021" give "15-3021". Orders are looked up and matched by this key.
                    string codigoIntegracaoConcat = pedidoDN.CodigoFuncionario + "-" + pedidoDN.CodigoPedido;


                    SPR_Pedido pedido = repositorio.Consulta<SPR_Pedido>(x => x.Codigo_Integracao == codigoIntegracaoConcat && x.Filial == filial).FirstOrDefault();

                    // A new order starts in the ASeparar state. An existing order keeps its
                    // separation state while its other fields are overwritten below.
                    if (pedido == null)
                    {
                        pedido = new SPR_Pedido();
                        pedido.Situacao_Seperacao = Dominio.Enumerados.SituacaoSeparacaoPedido.ASeparar;
                    }

                    pedido.Codigo_Integracao = codigoIntegracaoConcat;
                    pedido.Data_Pedido = pedidoDN.DataHoraPedido;
                    pedido.Filial = filial;
                    pedido.Numero = pedidoDN.CodigoPedido;
                    pedido.Vendedor = pedidoDN.Vendedor;
                    pedido.Numero_Nota = pedidoDN.NumeroNota;
                    repositorio.Salva(pedido);

                    short sequencia = 1;
                    foreach (var item in pedidoDN.Itens)
                    {
                        LGT_Produto produto = ProdutoRN.RetornarProdutoPelaFilial(item.CodigoProduto, filial);

                        if (produto == null)
                        {
                            LGT_Produto_Filial prodFil = repositorio.Consulta<LGT_Produto_Filial>(x => x.Codigo_Integracao == item.CodigoProduto).FirstOrDefault();
                            if (prodFil != null)
                            {
                                LGT_Produto_Filial novoProdutoFilial = new LGT_Produto_Filial();
                                novoProdutoFilial.Produto = prodFil.Produto;
                                novoProdutoFilial.Codigo_Integracao = prodFil.Codigo_Integracao;
                                novoProdutoFilial.Filial = filial;
                                repositorio.Salva(novoProdutoFilial);
                                produto = prodFil.Produto;
                            }
                            else
                            {
                                ProdutoModel prodDN = ProdutoIntegracaoDN.RetornaProduto(filial.Nome_Conexao, item.CodigoProduto);
                                produto = new LGT_Produto();
                                produto.Descricao = !string.IsNullOrEmpty(prodDN.Descricao) ? prodDN.Descricao.Trim() : "";
                                produto.Unidade_Medida = prodDN.UnidadeMedida;
                                produto.Referencia = prodDN.Referencia;
                                repositorio.Salva(produto);

                                prodFil = new LGT_Produto_Filial();
                                prodFil.Produto = produto;
                                prodFil.Filial = filial;
                                prodFil.Codigo_Integracao = item.CodigoProduto;
                                repositorio.Salva(prodFil);

                                LGT_Produto_Codigo codigo = new LGT_Produto_Codigo();
                                codigo.Produto = produto;
                                codigo.Codigo = item.CodigoProduto;
                                repositorio.Salva(codigo);

                                codigo = new LGT_Produto_Codigo();
                                codigo.Produto = produto;
                                codigo.Codigo = prodDN.Referencia;
                                repositorio.Salva(codigo);
                            }
                        }

                        LGT_Produto_Endereco_Estoque produtoEnderecoEstoque = null;

                        // Same stock synchronization as for invoices. The last location listed
                        // becomes Principal and is the one the order item is attached to.
                        foreach (ProdutoEstoqueModel produtoEstoqueDN in ProdutoIntegracaoDN.ListarEstoqueProduto(filial.Nome_Conexao, item.CodigoProduto))
                        {
                            LGT_Endereco_Estoque endereco = repositorio.Consulta<LGT_Endereco_Estoque>(x => x.Codigo == produtoEstoqueDN.CodigoEstoque && x.Filial == filial).FirstOrDefault();

                            if (endereco == null)
                            {
                                endereco = new LGT_Endereco_Estoque();
                                endereco.Codigo = produtoEstoqueDN.CodigoEstoque;
                                endereco.Descricao = produtoEstoqueDN.CodigoEstoque;
                                endereco.Filial = filial;
                                endereco.Point = RetornarPointEndereco(produtoEstoqueDN.CodigoEstoque);
                                repositorio.Salva(endereco);
                            }

                            produtoEnderecoEstoque = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto && x.Endereco_Estoque == endereco).FirstOrDefault();

                            if (produtoEnderecoEstoque == null)
                            {
                                produtoEnderecoEstoque = new LGT_Produto_Endereco_Estoque();
                                produtoEnderecoEstoque.Endereco_Estoque = endereco;
                                produtoEnderecoEstoque.Produto = produto;
                            }


                            produtoEnderecoEstoque.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Principal;
                            produtoEnderecoEstoque.Quantidade = produtoEstoqueDN.Quantidade;

                            repositorio.Salva(produtoEnderecoEstoque);
                        }

                        if (produtoEnderecoEstoque != null)
                        {


                            List<LGT_Produto_Endereco_Estoque> produtoEnderecos = repositorio.Consulta<LGT_Produto_Endereco_Estoque>(x => x.Produto == produto && x.Endereco_Estoque.Filial == filial && x.Id_Produto_Endereco_Estoque != produtoEnderecoEstoque.Id_Produto_Endereco_Estoque).ToList();

                            foreach (LGT_Produto_Endereco_Estoque registro in produtoEnderecos)
                            {
                                registro.Tipo_Endereco = Dominio.Enumerados.TipoEnderecoEstoque.Reserva;
                                repositorio.Salva(registro);
                            }
                        }

                        // An order item is stored only when the product has at least one stock
                        // location from the source; items without stock are not saved.
                        if (produtoEnderecoEstoque != null)
                        {

                            // Items are matched by order and product location, so importing the
                            // same order again updates the quantity instead of adding a row.
                            SPR_Pedido_Item registroItem = repositorio.Consulta<SPR_Pedido_Item>(x => x.Pedido == pedido && x.Produto_Endereco_Estoque == produtoEnderecoEstoque).FirstOrDefault();

                            if (registroItem == null)
                            {
                                registroItem = new SPR_Pedido_Item();
                                registroItem.Pedido = pedido;
                                registroItem.Produto_Endereco_Estoque = produtoEnderecoEstoque;
                            }

                            registroItem.Quantidade = item.Quantidade;
                            repositorio.Salva(registroItem);

                            sequencia++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    FileLog.GravarLog("Erro ao registrar pedido: " + pedidoDN.CodigoPedido + " Erro: " + ex.Message);
                    // A null value compares as false, so the first failure sets this date and
                    // later failures keep only the earliest one.
                    dataPedidoComErro = dataPedidoComErro < pedidoDN.DataHoraPedido ? dataPedidoComErro : pedidoDN.DataHoraPedido;
                }
                // Moves ahead after each order whether or not it succeeded, ending at the last
                // order's date in listing order.
                dataUltimaIntegracao = pedidoDN.DataHoraPedido;
            }

            // If there was no failure the comparison is false. For orders at 10:00, 10:05 (failed)
            // and 10:10, the watermark becomes 10:05, so the failed order and the ones after it
            // are requested again. The matching by key and by item makes that repeat update the
            // same rows.
            if (dataPedidoComErro < dataUltimaIntegracao)
                dataUltimaIntegracao = dataPedidoComErro.Value;

            filial.Data_Hora_Ultima_Importacao_Pedido = dataUltimaIntegracao;
            repositorio.Salva(filial);
        }

        /// <summary>
        /// Only writes a log entry. The worker thread is not signalled.
        /// </summary>
        protected override void OnStop()
        {
            FileLog.GravarLog("Encerrando serviço");
        }
    }
}
