/*
 * Closes a shipping check by comparing what was collected at the check with what the linked
 * picking order separated, and records the differences as nonconformities. EncerarConferencia
 * validates the check, reads the branch configuration for the shortage and not-listed types, and
 * deletes the check's earlier records of those types. It then loads the check's collections and
 * the picking items. It walks the collections to flag shortages and unexpected products, then
 * walks the picking items to flag products never collected. Each finding is saved as a general
 * nonconformity plus a link row to the check, in the caller's session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelleLio.Dominio.Entidades;
using NHibernate;
using NHibernate.Linq;
using static WelleLio.Dominio.Enumerados;
using WelleLio.Framework.Repositorio;
using WelleLio.Dominio;
using WelleLio.Framework;

namespace WelleLio.RegraDeNegocio.Operacoes
{
    public class ExpedicaoOP
    {
        IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        /// <summary>
        /// All work goes through the caller's session and nothing here commits, so the caller
        /// decides when the deletions and new records persist.
        /// </summary>
        public void EncerarConferencia(ISession sessao, EXP_Expedicao conferenciaExpedicao, SIS_Usuario usuarioEncerramento)
        {
            // A null check is rejected up front. Its Separacao must also be set, because the
            // branch and the picking items are both reached through it.
            if (conferenciaExpedicao == null)
            {
                throw new RegraDeNegocioException("Conferência inválida");
            }

            // The branch comes from the picking order, not from the check itself. The first
            // matching configuration is used, and a missing one raises a general Exception.
            var config = sessao.Query<GER_Configuracao>()
                .Where(x => x.Filial == conferenciaExpedicao.Separacao.Filial)
                .FirstOrDefault();

            if (config == null)
            {
                throw new Exception("Não foi possível recuperar as configurações da Filial");
            }

            // Both shipping types are required: one marks shortages, the other marks products
            // collected but not separated.
            if (config.Inconformidade_Exp_Falta_Produto_Nota == null ||
                config.Inconformidade_Exp_Produto_Nao_Consta == null)
            {
                throw new RegraDeNegocioException("Parametros das inconformidades não definidos");
            }

            // Only this check's records of the two configured types are removed, so running the
            // close again rebuilds them; records of other types are left alone.
            var listInconformidades = new List<int>();
            listInconformidades.Add(config.Inconformidade_Exp_Falta_Produto_Nota.Id_Inconformidade);
            listInconformidades.Add(config.Inconformidade_Exp_Produto_Nao_Consta.Id_Inconformidade);
            foreach (var item in sessao.Query<EXP_Expedicao_Inconformidade>().Where(x => x.Expedicao == conferenciaExpedicao && listInconformidades.Contains(x.Inconformidade_Geral.Inconformidade.Id_Inconformidade)))
            {
                var inconformidadeGeral = item.Inconformidade_Geral;
                sessao.Delete(item);
                sessao.Delete(inconformidadeGeral);
            }

            EXP_Expedicao_Coleta aliasColeta = null;
            EXP_Expedicao aliasConferencia = null;

            // Collections are loaded as entities, one per collected row, with no grouping, so a
            // product collected in two rows is compared twice below.
            var coletas = sessao.QueryOver<EXP_Expedicao_Coleta>(() => aliasColeta)
                .JoinAlias(x => x.Expedicao, () => aliasConferencia)
                .Where(() => aliasConferencia.Id_Expedicao == conferenciaExpedicao.Id_Expedicao)
                .List();


            SPR_Separacao aliasSeparacao = null;
            SPR_Separacao_Item aliasSeparacaoItem = null;

            // Picking items are selected by the id of the check's picking order.
            var itensSeparacao = sessao.QueryOver<SPR_Separacao_Item>(() => aliasSeparacaoItem)
                .JoinAlias(x => x.Separacao, () => aliasSeparacao)
                .Where(() => aliasSeparacao.Id_Separacao == conferenciaExpedicao.Separacao.Id_Separacao)
                .List();

                foreach (var coleta in coletas)
                {
                    //Comparar coletas com separacao
                    var itens = itensSeparacao.Where(x => x.Produto_Endereco_Estoque.Produto == coleta.Produto);
                    // Picking items are matched on product alone, so quantities separated at
                    // different stock addresses count together.
                    if (itens.Count() > 0)
                    {
                        // For example, items of 6 and 4 give 10 separated. A collection of 7 then
                        // records a shortage of 3, while a collection of 12 records nothing,
                        // because only separated above collected is flagged here.
                        var qntSeparada = itens.Sum(x => x.Quantidade);
                        if (qntSeparada > coleta.Quantidade)
                        {
                            var dif = qntSeparada - coleta.Quantidade;
                            var inconformidadeGeral = new GER_Inconformidade_Geral();
                            inconformidadeGeral.Filial = conferenciaExpedicao.Separacao.Filial;
                            inconformidadeGeral.Inconformidade = config.Inconformidade_Exp_Falta_Produto_Nota;
                            inconformidadeGeral.Produto = coleta.Produto;
                            inconformidadeGeral.Quantidade = dif;
                            inconformidadeGeral.Data_Geracao = DateTime.Now;
                            inconformidadeGeral.Situacao = SituacaoInconformidadeGeral.Aberto;
                            inconformidadeGeral.Tipo = TipoInconformidade.Recebimento;
                            inconformidadeGeral.Id_Origem = conferenciaExpedicao.Id_Expedicao;
                            inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                            sessao.SaveOrUpdate(inconformidadeGeral);

                            var inconformidadeExpedicao = new EXP_Expedicao_Inconformidade();
                            inconformidadeExpedicao.Inconformidade_Geral = inconformidadeGeral;
                            inconformidadeExpedicao.Expedicao = conferenciaExpedicao;
                            sessao.SaveOrUpdate(inconformidadeExpedicao);

                        }
                    }
                    else
                    {
                        // A collected product with no picking item becomes a not-listed record
                        // carrying the collected quantity.
                        var inconformidadeGeral = new GER_Inconformidade_Geral();
                        inconformidadeGeral.Filial = conferenciaExpedicao.Separacao.Filial;
                        inconformidadeGeral.Inconformidade = config.Inconformidade_Exp_Produto_Nao_Consta;
                        inconformidadeGeral.Produto = coleta.Produto;
                        inconformidadeGeral.Quantidade = coleta.Quantidade;
                        inconformidadeGeral.Data_Geracao = DateTime.Now;
                        inconformidadeGeral.Situacao = SituacaoInconformidadeGeral.Aberto;
                        inconformidadeGeral.Tipo = TipoInconformidade.Recebimento;
                        inconformidadeGeral.Id_Origem = conferenciaExpedicao.Id_Expedicao;
                        inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                        sessao.SaveOrUpdate(inconformidadeGeral);

                        var inconformidadeExpedicao = new EXP_Expedicao_Inconformidade();
                        inconformidadeExpedicao.Inconformidade_Geral = inconformidadeGeral;
                        inconformidadeExpedicao.Expedicao = conferenciaExpedicao;
                        sessao.SaveOrUpdate(inconformidadeExpedicao);
                    }
                    
                }


                // In the reverse pass, each picking item whose product has no collection at all is
                // recorded as a shortage of its separated quantity.
                foreach (var item in itensSeparacao)
                {
                    if (coletas.Where(x => x.Produto == item.Produto_Endereco_Estoque.Produto).Count() == 0)
                    {
                        //Verificar se já existe inconformidade
                        var inconformidade = config.Inconformidade_Exp_Falta_Produto_Nota;


                    // If a shortage record for this type, product and check is found, the item's
                    // quantity is added to it; otherwise a new record and its link are created.
                    var expInconf = sessao.Query<EXP_Expedicao_Inconformidade>()
                        .Where(x => x.Inconformidade_Geral.Inconformidade == inconformidade && x.Inconformidade_Geral.Produto == item.Produto_Endereco_Estoque.Produto && x.Expedicao == conferenciaExpedicao)
                        .FirstOrDefault();

                    if (expInconf == null)
                    {
                        var inconformidadeGeral = new GER_Inconformidade_Geral();
                        inconformidadeGeral.Filial = conferenciaExpedicao.Separacao.Filial;
                        inconformidadeGeral.Inconformidade = inconformidade;
                        inconformidadeGeral.Produto = item.Produto_Endereco_Estoque.Produto;
                        inconformidadeGeral.Quantidade = item.Quantidade;
                        inconformidadeGeral.Data_Geracao = DateTime.Now;
                        inconformidadeGeral.Situacao = SituacaoInconformidadeGeral.Aberto;
                        inconformidadeGeral.Tipo = TipoInconformidade.Recebimento;
                        inconformidadeGeral.Id_Origem = conferenciaExpedicao.Id_Expedicao;
                        inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                        sessao.SaveOrUpdate(inconformidadeGeral);

                        var inconformidadeExpedicao = new EXP_Expedicao_Inconformidade();
                        inconformidadeExpedicao.Inconformidade_Geral = inconformidadeGeral;
                        inconformidadeExpedicao.Expedicao = conferenciaExpedicao;
                        sessao.SaveOrUpdate(inconformidadeExpedicao);
                    }
                    else
                    {
                        // For example, a found record of 5 and an item of 3 leave 8.
                        expInconf.Inconformidade_Geral.Quantidade += item.Quantidade;
                        sessao.SaveOrUpdate(expInconf.Inconformidade_Geral);
                    }

                        
                    }
                }
            }
    }
}
