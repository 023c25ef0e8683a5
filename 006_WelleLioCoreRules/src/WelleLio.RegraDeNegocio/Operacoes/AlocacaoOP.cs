/*
 * Builds open allocations from received goods, either for a whole receiving or for one of its
 * lots. Collected quantities are summed per product with an NHibernate QueryOver grouped
 * projection. Quantities recorded as nonconformities are then subtracted, except those of the
 * branch's configured missing-product-on-invoice type, and only products with a positive remainder
 * are kept. The public methods save the allocation header first and then one allocation-product
 * row per kept item, all through one shared repository. Only the whole-receiving path also marks
 * the receiving as being in allocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelleLio.Framework.Repositorio;
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using NHibernate.Transform;
using NHibernate.Criterion;

namespace WelleLio.RegraDeNegocio.Operacoes
{
    /// <summary>
    /// Operação de montagem/manipulação de alocações/armazenagens
    /// </summary>
    public class AlocacaoOP
    {
        

        /// <summary>
        /// Single repository created per AlocacaoOP instance and shared by every method, so queries
        /// and saves of one call go through the same session.
        /// </summary>
        private IRepositorio<Dominio.IEntidade> repositorio = RepositorioFactory<Dominio.IEntidade>.CriarRepositorio();

        /// <summary>
        /// Cria uma nova alocação já levando os itens de um recebimento para serem alocados
        /// </summary>
        public ALC_Alocacao IniciarAlocacaoRecebimento(RCB_Recebimento recebimento, SIS_Usuario usuario)
        {
            // Items are computed before anything is persisted, so an empty result throws without
            // leaving a half-built allocation.
            List<ItemAlocacao_MV> itens = CarregarItensRecebimentosParaAlocacao(recebimento);
            if (itens.Count == 0)
                throw new RegraDeNegocioException("Recebimento não possui itens para ser alocado");

            ALC_Alocacao alocacao = new ALC_Alocacao();
            alocacao.Usuario = usuario;
            alocacao.Filial = recebimento.Filial;
            // DateTime.Today keeps only the date, with the time set to midnight.
            alocacao.Data_Alocacao = System.DateTime.Today;
            alocacao.Situacao = SituacaoAlocacao.Aberta;
            alocacao.Recebimento = recebimento;
            alocacao.Observacao = string.Format("Recebimento: {0}", recebimento.Id_Recebimento);
            // The header is saved before the product rows because each row references it.
            repositorio.Salva(alocacao);

            foreach (ItemAlocacao_MV item in itens)
            {
                // Products are reloaded by the id produced by the grouped projection; one lookup
                // per item.
                LGT_Produto produto = repositorio.Retorna<LGT_Produto>(item.IdProduto);
                ALC_Alocacao_Produto alocacaoProduto = new ALC_Alocacao_Produto();
                alocacaoProduto.Alocacao = alocacao;
                alocacaoProduto.Produto = produto;
                // Quantity is the net amount: collected minus counted nonconformities.
                alocacaoProduto.Quantidade = item.Quantidade;
                repositorio.Salva(alocacaoProduto);
            }

            // Only this path updates the receiving's allocation situation; the lot path leaves it
            // unchanged.
            recebimento.Situacao_Alocacao = SituacaoAlocacaoConferenciaRecebimento.EmAlocacao;
            repositorio.Salva(recebimento);

            return alocacao;
        }

        /// <summary>
        /// Cria uma nova alocação já levando os itens de um lote de recebimento para serem alocados
        /// </summary>
        public ALC_Alocacao IniciarAlocacaoRecebimentoLote(RCB_Recebimento_Lote lote)
        {
            List<ItemAlocacao_MV> itens = CarregarItensRecebimentosParaAlocacao(lote);
            if (itens.Count == 0)
                throw new RegraDeNegocioException("Recebimento não possui itens para ser alocado");

            ALC_Alocacao alocacao = new ALC_Alocacao();
            // The user comes from the lot itself, so this overload needs no user parameter.
            alocacao.Usuario = lote.Usuario;
            alocacao.Filial = lote.Recebimento.Filial;
            alocacao.Data_Alocacao = System.DateTime.Today;
            alocacao.Situacao = SituacaoAlocacao.Aberta;
            alocacao.Recebimento_Lote = lote;
            // The note carries both the receiving id and the lot code.
            alocacao.Observacao = string.Format("Recebimento: {0} Lote: {1}", lote.Recebimento.Id_Recebimento, lote.Codigo);
            repositorio.Salva(alocacao);

            foreach (ItemAlocacao_MV item in itens)
            {
                LGT_Produto produto = repositorio.Retorna<LGT_Produto>(item.IdProduto);
                ALC_Alocacao_Produto alocacaoProduto = new ALC_Alocacao_Produto();
                alocacaoProduto.Alocacao = alocacao;
                alocacaoProduto.Produto = produto;
                alocacaoProduto.Quantidade = item.Quantidade;
                repositorio.Salva(alocacaoProduto);
            }

            return alocacao;
        }

        private List<ItemAlocacao_MV> CarregarItensRecebimentosParaAlocacao(RCB_Recebimento recebimento)
        {
            // Uses the first configuration found for the branch; a missing configuration raises a
            // plain Exception rather than RegraDeNegocioException.
            var config = repositorio.Consulta<GER_Configuracao>(x => x.Filial == recebimento.Filial).FirstOrDefault();
            if (config == null)
                throw new System.Exception("Não foi possível recuperar as configurações da Filial");

            // These null locals only serve as alias targets inside the QueryOver expressions and
            // are never dereferenced at runtime.
            RCB_Recebimento_Lote aliasLote = null;
            RCB_Recebimento_Coleta aliasColeta = null;
            LGT_Produto aliasProduto = null;
            Coleta_MV coletaModel = null;

            // Joins collection rows to their lot and product, keeps lots belonging to this
            // receiving, groups by product id and sums quantity. AliasToBean fills Coleta_MV by
            // matching the alias names to its property names.
            IList<Coleta_MV> resultado = repositorio.RepositorioSession.QueryOver(() => aliasColeta)
                .JoinAlias(x => x.Recebimento_Lote, () => aliasLote)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .Where(() => aliasLote.Recebimento == recebimento)
                .SelectList(
                    l =>
                        l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => coletaModel.IdProduto)
                        .SelectSum(x => x.Quantidade).WithAlias(() => coletaModel.Quantidade))
                .TransformUsing(Transformers.AliasToBean<Coleta_MV>())
                .List<Coleta_MV>();

            // Nonconformities of this type are excluded below, so a product missing from the
            // invoice does not reduce the quantity to allocate.
            GER_Inconformidade inconFaltaProd = config.Inconformidade_Receb_Falta_Produto_Nota;

            List<ItemAlocacao_MV> itens = new List<ItemAlocacao_MV>();

            foreach (var coleta in resultado)
            {
                LGT_Produto produto = repositorio.Retorna<LGT_Produto>(coleta.IdProduto);

                // One extra query per product, matched on the whole receiving.
                var inconformidades = repositorio.Consulta<RCB_Recebimento_Inconformidade>(x => x.Recebimento == recebimento &&
                                                                                            x.Inconformidade_Geral.Produto == produto &&
                                                                                            x.Inconformidade_Geral.Inconformidade != inconFaltaProd);

                decimal quantInconformidades = 0;

                // With no matching nonconformity records the deduction stays 0.
                if (inconformidades.Count() > 0)
                {
                    quantInconformidades = inconformidades.Sum(x => x.Inconformidade_Geral.Quantidade);
                }
                // Example: 10 collected, with nonconformities of 3 and 2, gives 5 to allocate. 10
                // collected with 12 in nonconformities gives -2, which is skipped below.
                decimal quantidade = coleta.Quantidade - quantInconformidades;

                // Products fully covered by nonconformities are dropped, so the caller's empty
                // check fires when nothing remains.
                if (quantidade <= 0)
                    continue;

                ItemAlocacao_MV item = new ItemAlocacao_MV();
                item.IdProduto = produto.Id_Produto;
                item.Quantidade = quantidade;
                itens.Add(item);
            }

            return itens;
        }

        private List<ItemAlocacao_MV> CarregarItensRecebimentosParaAlocacao(RCB_Recebimento_Lote lote)
        {
            var config = repositorio.Consulta<GER_Configuracao>(x => x.Filial == lote.Recebimento.Filial).FirstOrDefault();
            if (config == null)
                throw new System.Exception("Não foi possível recuperar as configurações da Filial");

            RCB_Recebimento_Lote aliasLote = null;
            RCB_Recebimento_Coleta aliasColeta = null;
            LGT_Produto aliasProduto = null;
            Coleta_MV coletaModel = null;

            IList<Coleta_MV> resultado = repositorio.RepositorioSession.QueryOver(() => aliasColeta)
                .JoinAlias(x => x.Recebimento_Lote, () => aliasLote)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .Where(x => x.Recebimento_Lote == lote)
                .SelectList(
                    l =>
                        l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => coletaModel.IdProduto)
                        .SelectSum(x => x.Quantidade).WithAlias(() => coletaModel.Quantidade))
                .TransformUsing(Transformers.AliasToBean<Coleta_MV>())
                .List<Coleta_MV>();

            GER_Inconformidade inconFaltaProd = config.Inconformidade_Receb_Falta_Produto_Nota;

            List<ItemAlocacao_MV> itens = new List<ItemAlocacao_MV>();

            foreach (var coleta in resultado)
            {
                LGT_Produto produto = repositorio.Retorna<LGT_Produto>(coleta.IdProduto);

                // Nonconformities are matched on this lot, not on the receiving, so records tied
                // only to the receiving do not reduce lot quantities.
                var inconformidades = repositorio.Consulta<RCB_Recebimento_Inconformidade>(x => x.Recebimento_Lote == lote &&
                                                                                            x.Inconformidade_Geral.Produto == produto && 
                                                                                            x.Inconformidade_Geral.Inconformidade != inconFaltaProd);

                decimal quantInconformidades = 0;

                if (inconformidades.Count() > 0)
                {
                    quantInconformidades = inconformidades.Sum(x => x.Inconformidade_Geral.Quantidade);
                }
                // Same netting as the receiving overload: for example, 8 collected minus 8 in
                // nonconformities gives 0, which is skipped.
                decimal quantidade = coleta.Quantidade - quantInconformidades;

                if (quantidade <= 0)
                    continue;


                ItemAlocacao_MV item = new ItemAlocacao_MV();
                item.IdProduto = produto.Id_Produto;
                item.Quantidade = quantidade;
                itens.Add(item);
            }

            return itens;
        }


    }

    /// <summary>
    /// Projection target of the grouped query; property names must match the WithAlias names for
    /// AliasToBean to fill them.
    /// </summary>
    public class Coleta_MV
    {
        public int IdProduto { get; set; }
        public decimal Quantidade { get; set; }
    }

    /// <summary>
    /// Net quantity of one product still to be allocated, passed from the loading methods to the
    /// allocation builders.
    /// </summary>
    public class ItemAlocacao_MV
    {
        public int IdProduto { get; set; }
        public decimal Quantidade { get; set; }
    }
}
