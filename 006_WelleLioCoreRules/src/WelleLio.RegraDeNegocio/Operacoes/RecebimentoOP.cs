/*
 * Handles the goods-receipt flow for a branch: opening a receipt from a load manifest's invoices,
 * closing its check by comparing collected quantities with invoiced ones, and writing received
 * quantities to an external ERP database. IniciarRecebimento works through the repository created
 * with the class, while the closing and ERP methods use the NHibernate session the caller passes;
 * they never commit that session, so the caller owns its transaction. Closing records surplus,
 * shortage and not-listed nonconformities per product. CarregarItensRecebimentos later subtracts
 * every nonconformity except shortages from the collected totals and spreads what is left over the
 * receipt's invoice lines. The closing and ERP steps both read the branch's GER_Configuracao:
 * closing throws without it, and the ERP step quietly does nothing.
 */
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Repositorio.Config;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;

namespace WelleLio.RegraDeNegocio.Operacoes
{
    public class RecebimentoOP
    {

        /// <summary>
        /// Created once per instance through the factory and used by IniciarRecebimento and
        /// EfetuarRecebimentoQUAVOVEX; the other methods work through the session passed in
        /// instead.
        /// </summary>
        IRepositorio<Dominio.IEntidade> repositorio = RepositorioFactory<Dominio.IEntidade>.CriarRepositorio();

        /// <summary>
        /// Closes the check of a receipt. It refuses while any of the receipt's lots is open and
        /// clears earlier lot-less nonconformities of the three receipt types. It then compares
        /// per-product collected totals with per-product invoiced totals and saves one
        /// nonconformity and link for each mismatch. Nothing is flushed or committed here.
        /// </summary>
        public void EncerarConferencia(ISession sessao, RCB_Recebimento recebimento, SIS_Usuario usuarioEncerramento)
        {
            var config = sessao.Query<GER_Configuracao>().Where(x => x.Filial == recebimento.Filial).FirstOrDefault();

            if (config == null)
            {
                throw new Exception("Não foi possível recuperar as configurações da Filial");
            }

            // All three nonconformity types must be configured, because every comparison outcome
            // below assigns one of them and the id list built next dereferences each.
            if (config.Inconformidade_Receb_Sobra_Produto_Nota == null || config.Inconformidade_Receb_Falta_Produto_Nota == null || config.Inconformidade_Receb_Produto_Nao_Consta == null)
            {
                throw new RegraDeNegocioException("Configurações das inconformidades não definidos");
            }

            // Ids of the three types; only existing records of these types are cleared, so
            // nonconformities of any other type on the receipt stay.
            var listInconformidades = new List<int>();
            listInconformidades.Add(config.Inconformidade_Receb_Falta_Produto_Nota.Id_Inconformidade);
            listInconformidades.Add(config.Inconformidade_Receb_Sobra_Produto_Nota.Id_Inconformidade);
            listInconformidades.Add(config.Inconformidade_Receb_Produto_Nao_Consta.Id_Inconformidade);

            // An open lot would leave collected quantities incomplete, so closing is refused; the
            // whole list is loaded just to count it.
            if (sessao.Query<RCB_Recebimento_Lote>().Where(x => x.Aberto == true && x.Recebimento == recebimento).ToList().Count > 0)
            {
                throw new RegraDeNegocioException("Você não pode encerrar um recebimento com outros lotes em aberto.");
            }

            IList<MV_Coleta> listColetaMV;
            IList<MV_ItemNota> listItemNotaMV;

            // Removes results of an earlier closing so that a repeated call regenerates them
            // rather than duplicating them. Only records without a lot are taken, and the links
            // created below set no lot. Each link is deleted before the general record it points
            // to.
            var inconsistenciasAnteriores = sessao.Query<RCB_Recebimento_Inconformidade>().Where(x => x.Recebimento == recebimento && x.Recebimento_Lote == null && listInconformidades.Contains(x.Inconformidade_Geral.Inconformidade.Id_Inconformidade));
            foreach (var item in inconsistenciasAnteriores)
            {
                var inconformidadeGeral = item.Inconformidade_Geral;
                sessao.Delete(item);
                sessao.Delete(inconformidadeGeral);
            }

            RCB_Recebimento_Lote aliasLote = null;
            RCB_Recebimento_Coleta aliasColeta = null;
            RCB_Recebimento aliasRecebimento = null;
            LGT_Produto aliasProduto = null;

            MV_Coleta modelColeta = null;
            // Sums collected quantity per product over every collection row of every lot of this
            // receipt, giving one MV_Coleta per product; AliasToBean fills IdProduto and
            // Quantidade from the aliases.
            listColetaMV = sessao.QueryOver(() => aliasColeta)
                                    .JoinAlias(x => x.Recebimento_Lote, () => aliasLote)
                                    .JoinAlias(x => x.Produto, () => aliasProduto)
                                    .JoinAlias(() => aliasLote.Recebimento, () => aliasRecebimento)
                                    .Where(() => aliasRecebimento.Id_Recebimento == recebimento.Id_Recebimento)
                                    .SelectList(l => l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => modelColeta.IdProduto)
                                    .SelectSum(x => x.Quantidade).WithAlias(() => modelColeta.Quantidade))
                                    .TransformUsing(Transformers.AliasToBean<MV_Coleta>())
                                    .List<MV_Coleta>();

            FIS_Nota_Fiscal aliasNota = null;
            FIS_Nota_Fiscal_Item aliasNotaItem = null;

            MV_ItemNota modelItemNota = null;
            // Sums invoiced quantity per product over all items whose invoice is linked to this
            // receipt, giving one MV_ItemNota per product however many invoices carry it.
            listItemNotaMV = sessao.QueryOver(() => aliasNotaItem)
                                    .JoinAlias(n => n.Nota_Fiscal, () => aliasNota)
                                    .JoinAlias(x => x.Produto, () => aliasProduto)
                                    .JoinAlias(() => aliasNota.Recebimento, () => aliasRecebimento)
                                    .Where(() => aliasRecebimento.Id_Recebimento == recebimento.Id_Recebimento)
                                    .SelectList(l => l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => modelItemNota.IdProduto)
                                        .SelectSum(x => x.Quantidade).WithAlias(() => modelItemNota.Quantidade))
                                    .TransformUsing(Transformers.AliasToBean<MV_ItemNota>())
                                    .List<MV_ItemNota>();


            // Each collected product falls in one case: invoiced and over, invoiced and under,
            // invoiced and equal (nothing saved), or on no invoice at all.
            foreach (var item in listColetaMV)
            {
                bool tem = false;
                var produto = sessao.Get<LGT_Produto>(item.IdProduto);



                // The invoice list is grouped by product, so at most one row matches, and the Sum
                // just reads its quantity.
                if (listItemNotaMV.Where(x => x.IdProduto == produto.Id_Produto).Count() > 0)
                {
                    tem = true;
                    decimal quantidadeNota = listItemNotaMV.Where(x => x.IdProduto == produto.Id_Produto).Sum(x => x.Quantidade);
                    // Example: 12 collected against 10 invoiced records a surplus of 2; 7 against
                    // 10 takes the next branch and records a shortage of 3.
                    if (item.Quantidade > quantidadeNota)
                    {
                        var difSobra = item.Quantidade - quantidadeNota;

                        var inconsistencia = new GER_Inconformidade_Geral();
                        inconsistencia.Filial = recebimento.Filial;
                        inconsistencia.Inconformidade = config.Inconformidade_Receb_Sobra_Produto_Nota;
                        inconsistencia.Produto = produto;
                        inconsistencia.Quantidade = difSobra;
                        inconsistencia.Data_Geracao = DateTime.Now;
                        inconsistencia.Situacao = SituacaoInconformidadeGeral.Aberto;
                        inconsistencia.Tipo = TipoInconformidade.Recebimento;
                        inconsistencia.Usuario_Responsavel = usuarioEncerramento;
                        inconsistencia.Id_Origem = recebimento.Id_Recebimento;

                        // The general record is saved before the link that references it;
                        // Id_Origem and Tipo tie it back to this receipt.
                        sessao.SaveOrUpdate(inconsistencia);
                        var recInconsis = new RCB_Recebimento_Inconformidade();
                        recInconsis.Inconformidade_Geral = inconsistencia;
                        recInconsis.Recebimento = recebimento;
                        sessao.SaveOrUpdate(recInconsis);
                    }
                    else if (item.Quantidade < quantidadeNota)
                    {
                        var difFalta = quantidadeNota - item.Quantidade;

                        var inconsistencia = new GER_Inconformidade_Geral();
                        inconsistencia.Filial = recebimento.Filial;
                        inconsistencia.Inconformidade = config.Inconformidade_Receb_Falta_Produto_Nota;
                        inconsistencia.Produto = produto;
                        inconsistencia.Quantidade = difFalta;
                        inconsistencia.Data_Geracao = DateTime.Now;
                        inconsistencia.Situacao = SituacaoInconformidadeGeral.Aberto;
                        inconsistencia.Tipo = TipoInconformidade.Recebimento;
                        inconsistencia.Usuario_Responsavel = usuarioEncerramento;
                        inconsistencia.Id_Origem = recebimento.Id_Recebimento;

                        sessao.SaveOrUpdate(inconsistencia);
                        var recInconsis = new RCB_Recebimento_Inconformidade();
                        recInconsis.Inconformidade_Geral = inconsistencia;
                        recInconsis.Recebimento = recebimento;
                        sessao.SaveOrUpdate(recInconsis);
                    }
                }
                // Collected but on no invoice: the whole collected quantity, e.g. 5, is recorded
                // as not listed.
                if (!tem)
                {
                    var inconsistencia = new GER_Inconformidade_Geral();
                    inconsistencia.Filial = recebimento.Filial;
                    inconsistencia.Inconformidade = config.Inconformidade_Receb_Produto_Nao_Consta;
                    inconsistencia.Produto = produto;
                    inconsistencia.Quantidade = item.Quantidade;
                    inconsistencia.Data_Geracao = DateTime.Now;
                    inconsistencia.Situacao = SituacaoInconformidadeGeral.Aberto;
                    inconsistencia.Tipo = TipoInconformidade.Recebimento;
                    inconsistencia.Usuario_Responsavel = usuarioEncerramento;
                    inconsistencia.Id_Origem = recebimento.Id_Recebimento;

                    sessao.SaveOrUpdate(inconsistencia);
                    var recInconsis = new RCB_Recebimento_Inconformidade();
                    recInconsis.Inconformidade_Geral = inconsistencia;
                    recInconsis.Recebimento = recebimento;
                    sessao.SaveOrUpdate(recInconsis);
                }
            }

            // A second pass covers the reverse case, invoiced products with no collection at all,
            // which are recorded as a shortage of the full invoiced quantity; collected products
            // were handled above.
            foreach (var item in listItemNotaMV)
            {
                var produto = sessao.Get<LGT_Produto>(item.IdProduto);
                if (listColetaMV.Where(x => x.IdProduto == produto.Id_Produto).Count() == 0)
                {
                    var inconformidade = config.Inconformidade_Receb_Falta_Produto_Nota;

                    // Looks for a shortage of this product already linked to the receipt. If one
                    // is found, its quantity is increased instead of adding a second record, e.g.
                    // 4 existing plus 6 invoiced becomes 10.
                    var inconsSalva = sessao.Query<RCB_Recebimento_Inconformidade>().Where(x => x.Inconformidade_Geral.Inconformidade == inconformidade && x.Inconformidade_Geral.Produto == produto && x.Recebimento == recebimento).FirstOrDefault();

                    if (inconsSalva == null)
                    {
                        var inconsistencia = new GER_Inconformidade_Geral();
                        inconsistencia.Filial = recebimento.Filial;
                        inconsistencia.Inconformidade = inconformidade;
                        inconsistencia.Produto = produto;
                        inconsistencia.Quantidade = item.Quantidade;
                        inconsistencia.Data_Geracao = DateTime.Now;
                        inconsistencia.Situacao = SituacaoInconformidadeGeral.Aberto;
                        inconsistencia.Tipo = TipoInconformidade.Recebimento;
                        inconsistencia.Usuario_Responsavel = usuarioEncerramento;
                        inconsistencia.Id_Origem = recebimento.Id_Recebimento;
                        sessao.SaveOrUpdate(inconsistencia);

                        inconsSalva = new RCB_Recebimento_Inconformidade();
                        inconsSalva.Inconformidade_Geral = inconsistencia;
                        inconsSalva.Recebimento = recebimento;
                        sessao.SaveOrUpdate(inconsSalva);
                    }
                    else
                    {
                        inconsSalva.Inconformidade_Geral.Quantidade += item.Quantidade;
                        sessao.SaveOrUpdate(inconsSalva.Inconformidade_Geral);
                    }


                }
            }

        }

        /// <summary>
        /// Opens a receipt for a load manifest: throws if the manifest has no invoices. Otherwise
        /// it saves a new open receipt for the manifest's branch, dated today with the current
        /// start time, and points each of those invoices at it.
        /// </summary>
        public void IniciarRecebimento(RCB_Romaneio_Carga romaneioCarga, SIS_Usuario usuario)
        {
            var listNotas = repositorio.Consulta<RCB_Romaneio_Carga_Nota_Fiscal>(x => x.Romaneio_Carga == romaneioCarga);
            if (listNotas.Count() == 0)
            {
                throw new Exception("Nenhuma nota foi encontrada");
            }


            var recebimento = new RCB_Recebimento();
            recebimento.Data_Conferencia = DateTime.Today;
            recebimento.Usuario = usuario;
            recebimento.Filial = romaneioCarga.Filial;
            recebimento.Situacao = SituacaoRecebimento.Aberto;
            recebimento.Data_Hora_Inicio = DateTime.Now;
            // The receipt is saved first so the invoices saved below reference a persisted
            // receipt; the invoice queries in the closing and ERP methods join on this link.
            repositorio.Salva(recebimento);


            // Every invoice gets the same receipt and is saved one by one through the repository.
            foreach (var item in listNotas.Select(x => x.Nota_Fiscal))
            {
                item.Recebimento = recebimento;
                repositorio.Salva(item);
            }
        }




        /// <summary>
        /// Sends the receipt's quantities to the branch's ERP. It returns without doing anything
        /// when the branch has no configuration, the ERP flag is off or no connection name is set;
        /// only after those checks is the integration type looked at.
        /// </summary>
        public void EfetuarRecebimentoErp(ISession sessao, RCB_Recebimento recebimento)
        {
            var config = sessao.Query<GER_Configuracao>().Where(x => x.Filial == recebimento.Filial).FirstOrDefault();

            if (config == null)
            {
                return;
            }
            if (!config.Efetuar_Recebimento_Erp)
            {
                return;
            }

            if (string.IsNullOrEmpty(recebimento.Filial.Nome_Conexao))
            {
                return;
            }

            // SelneLin writes the quantities, QUAVOVEX returns without writing anything here, and
            // any other value throws with the branch id appended.
            switch (recebimento.Filial.Integracao_Erp)
            {
                case IntegracaoERP.SelneLin:
                    EfetuarRecebimentoSelneLin(sessao, recebimento);
                    return;
                case IntegracaoERP.QUAVOVEX:
                    return;
                default:
                    throw new Exception("Não foi possível efetuar o recebimento no ERP. Tipo de integração não definida para a filial" + recebimento.Filial.Id_Filial);
            }

        }

        /// <summary>
        /// Builds the rows to send to the ERP. For each collected product it takes the quantity
        /// left after removing the product's nonconformities on this receipt, except shortages, and
        /// splits it across that product's invoice lines. It relies on the nonconformities saved by
        /// EncerarConferencia, so the figures are only netted after closing.
        /// </summary>
        private List<MV_RecebimentoErp> CarregarItensRecebimentos(ISession sessao, RCB_Recebimento recebimento)
        {
            var config = sessao.Query<GER_Configuracao>().Where(x => x.Filial == recebimento.Filial).FirstOrDefault();

            if (config == null)
            {
                throw new Exception("Não foi possível recuperar as configurações da Filial -> " + recebimento.Filial.Codigo_Integracao + " - " + recebimento.Filial.Nome_Fantasia);
            }

            RCB_Recebimento_Lote aliasLote = null;
            RCB_Recebimento_Coleta aliasColeta = null;
            LGT_Produto aliasProduto = null;

            Coleta_MV coletaModel = null;
            // Collected totals per product, as in the closing method, but filtered on the lot's
            // receipt entity instead of its id.
            var listColetaMV = sessao.QueryOver(() => aliasColeta)
                                    .JoinAlias(x => x.Recebimento_Lote, () => aliasLote)
                                    .JoinAlias(x => x.Produto, () => aliasProduto)
                                    .Where(() => aliasLote.Recebimento == recebimento)
                                    .SelectList(l => l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => coletaModel.IdProduto)
                                    .SelectSum(x => x.Quantidade).WithAlias(() => coletaModel.Quantidade))
                                    .TransformUsing(Transformers.AliasToBean<Coleta_MV>())
                                    .List<Coleta_MV>();

            FIS_Nota_Fiscal aliasNota = null;
            FIS_Nota_Fiscal_Item aliasNotaItem = null;
            RCB_Recebimento aliasRecebimento = null;

            MV_ItemNota modelItemNota = null;
            // Here invoice items are grouped by invoice and product, so a product on two invoices
            // yields two rows, each with its own IdNota.
            var listItemNotaMV = sessao.QueryOver(() => aliasNotaItem)
                                    .JoinAlias(n => n.Nota_Fiscal, () => aliasNota)
                                    .JoinAlias(x => x.Produto, () => aliasProduto)
                                    .JoinAlias(() => aliasNota.Recebimento, () => aliasRecebimento)
                                    .Where(() => aliasRecebimento.Id_Recebimento == recebimento.Id_Recebimento)
                                    .SelectList(l => l.SelectGroup(() => aliasNota.Id_Nota_Fiscal).WithAlias(() => modelItemNota.IdNota)
                                        .SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => modelItemNota.IdProduto)
                                        .SelectSum(x => x.Quantidade).WithAlias(() => modelItemNota.Quantidade))
                                    .TransformUsing(Transformers.AliasToBean<MV_ItemNota>())
                                    .List<MV_ItemNota>();


            GER_Inconformidade inconFaltaProd = config.Inconformidade_Receb_Falta_Produto_Nota;

            List<MV_RecebimentoErp> rets = new List<MV_RecebimentoErp>();

            foreach (var item in listColetaMV)
            {
                LGT_Produto produto = sessao.Get<LGT_Produto>(item.IdProduto);

                // Counts the product's nonconformities on this receipt other than shortage;
                // shortages measure invoiced quantity that was never collected, so they are not
                // subtracted from what was collected.
                decimal temSobreF = sessao.Query<RCB_Recebimento_Inconformidade>().Where(x => x.Recebimento == recebimento && x.Inconformidade_Geral.Produto == produto && x.Inconformidade_Geral.Inconformidade != inconFaltaProd).Count();

                decimal qtd_inconformidadeSF = 0;
                // The sum is only run when at least one row matches, leaving 0 otherwise.
                if (temSobreF > 0)
                {
                    qtd_inconformidadeSF = sessao.Query<RCB_Recebimento_Inconformidade>().Where(x => x.Recebimento == recebimento && x.Inconformidade_Geral.Produto == produto && x.Inconformidade_Geral.Inconformidade != inconFaltaProd).Sum(x => x.Inconformidade_Geral.Quantidade);
                }


                // Example: 12 collected with a surplus of 2 leaves 10 to report; a product
                // recorded as not listed for its full 5 leaves 0 and gets no rows.
                decimal quantidadeRest = item.Quantidade - qtd_inconformidadeSF;

                if (quantidadeRest > 0)
                {

                    // Branch-specific product record supplying the ERP product code used below.
                    var prodFilial = sessao.Query<LGT_Produto_Filial>().Where(x => x.Produto == produto && x.Filial == recebimento.Filial).FirstOrDefault();

                    // Lista de notas no recebimento com o mesmo produto da coleta
                    List<MV_ItemNota> listItemNota = listItemNotaMV.Where(x => x.IdProduto == produto.Id_Produto).ToList();

                    // The remaining quantity is handed out over the product's invoice lines in
                    // list order, each line taking at most its own quantity. Example: 15 over
                    // lines of 10 and 8 gives 10 and 5. Once the remainder reaches 0, later lines
                    // get no row, and any excess beyond all lines is not sent.
                    decimal quantidade_receb = quantidadeRest;
                    foreach (var itemNota in listItemNota)
                    {
                        if (quantidade_receb != 0)
                        {
                            MV_RecebimentoErp recItemErp = new MV_RecebimentoErp();

                            var nota = sessao.Get<FIS_Nota_Fiscal>(itemNota.IdNota);
                            recItemErp.NF_Lancamento = nota.Codigo_Integracao;

                            recItemErp.Codigo_Produto = prodFilial.Codigo_Integracao;

                            // Equal and smaller both send the whole remainder and finish; larger
                            // sends the line's quantity and carries the rest to the next line.
                            if (quantidade_receb == itemNota.Quantidade)
                            {
                                recItemErp.Quantidade = quantidade_receb;
                                quantidade_receb = 0;
                            }
                            else if (quantidade_receb > itemNota.Quantidade)
                            {
                                recItemErp.Quantidade = itemNota.Quantidade;
                                quantidade_receb = quantidade_receb - itemNota.Quantidade;
                            }
                            else
                            {
                                recItemErp.Quantidade = quantidade_receb;
                                quantidade_receb = 0;
                            }

                            rets.Add(recItemErp);
                        }
                    }
                }
            }
            return rets;
        }

        /// <summary>
        /// Writes the received quantities into the branch's SelneLin database. Rows are computed
        /// first on the main session. A session factory is then built from the branch's connection
        /// name, and all updates run in one transaction that is rolled back and rethrown on
        /// failure; the session and factory are closed in every case.
        /// </summary>
        private void EfetuarRecebimentoSelneLin(ISession sessao, RCB_Recebimento recebimento)
        {
            var listRecErp = CarregarItensRecebimentos(sessao, recebimento);

            var sessionF = FluentNHConfigurationSettings.CreateSessionFactory(recebimento.Filial.Nome_Conexao, TipoBanco.Selnelin);
            var sessionErp = sessionF.OpenSession();
            using (var transErp = sessionErp.BeginTransaction())
            {
                try
                {
                    foreach (var item in listRecErp)
                    {
                        // Sets, rather than adds to, the received quantity of one invoice launch
                        // and product code. Quantities are rounded to whole units away from zero,
                        // so 2.5 becomes 3 and 2.4 becomes 2.
                        string updSql = "UPDATE ger_nfec SET nf_qtrecebida = :quantidade WHERE nf_lanc = :lancamento AND pd_cd = :produto";
                        sessionErp.CreateSQLQuery(updSql)
                            .SetParameter("quantidade", Math.Round(item.Quantidade, 0, MidpointRounding.AwayFromZero))
                            .SetParameter("lancamento", item.NF_Lancamento)
                            .SetParameter("produto", item.Codigo_Produto)
                            .ExecuteUpdate();
                    }

                    // Flush then commit sends all updates together; a failure in any update rolls
                    // all of them back.
                    sessionErp.Flush();
                    transErp.Commit();
                }
                catch (Exception ex)
                {
                    transErp.Rollback();
                    throw ex;
                }
                finally
                {
                    sessionErp.Close();
                    sessionF.Close();

                }

            }
        }

        /// <summary>
        /// Collects the branch code, number and series of every invoice linked to the receipt
        /// through the repository. It then opens a session on the branch's QUAVOVEX database and
        /// commits a transaction on it; on failure it rolls back, closes the session and rethrows.
        /// </summary>
        private void EfetuarRecebimentoQUAVOVEX(ISession sessao, RCB_Recebimento recebimento)
        {
            List<MV_Nota> listTransferirNotas = new List<MV_Nota>();
            foreach (var item in repositorio.Consulta<FIS_Nota_Fiscal>(x => x.Recebimento == recebimento))
            {
                var nota = new MV_Nota();
                nota.CodigoFilial = recebimento.Filial.Codigo_Integracao;
                nota.NumeroNota = item.Numero;
                nota.Serie = item.Serie;
                listTransferirNotas.Add(nota);
            }


            var sessionF = FluentNHConfigurationSettings.CreateSessionFactory(recebimento.Filial.Nome_Conexao, TipoBanco.QUAVOVEX);
            var sessionErp = sessionF.OpenSession();
            using (var transErp = sessionErp.BeginTransaction())
            {
                try
                {
                    foreach (var item in listTransferirNotas)
                    {
                    }

                    sessionErp.Flush();
                    transErp.Commit();
                }
                catch (Exception ex)
                {
                    transErp.Rollback();
                    sessionErp.Close();
                    throw ex;
                }
            }
        }
    }
}
