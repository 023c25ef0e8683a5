/*
 * Loads receiving data for reports over an inclusive date range, with one static method per view.
 * RetornaListaNotas and RetornaListaRecebimento fetch whole entities and copy selected fields into
 * model views in a loop. RetornaListaProdutosRecebidos instead aggregates in the database and lets
 * AliasToBean build the rows. Each method gets its own repository from RepositorioFactory and
 * shares no state with the others, so they may be called in any order.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Relatorio.Recebimento.ModelView;
using WelleLio.Framework.Repositorio;
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate.Transform;


namespace WelleLio.Relatorio.Recebimento
{
    public class RetornaDadosRecebimento
    {
        public static List<MV_Nota_Fiscal> RetornaListaNotas(DateTime dataInicial, DateTime dataFinal)
        {
            var repositorio = RepositorioFactory<WelleLio.Dominio.IEntidade>.CriarRepositorio();
            FIS_Nota_Fiscal aliasNotaFiscal = null;
            // Selects notes by Data_Hora_Cadastro_ERP, whereas the two receipt queries below
            // filter on Data_Conferencia.
            IList<FIS_Nota_Fiscal> listaNotaFiscal = repositorio.RepositorioSession
                .QueryOver(() => aliasNotaFiscal)
                .Where(x => x.Data_Hora_Cadastro_ERP >= dataInicial && x.Data_Hora_Cadastro_ERP <= dataFinal)
                .List();

            List<MV_Nota_Fiscal> ModelViewNotasFisc = new List<MV_Nota_Fiscal>();
            foreach (FIS_Nota_Fiscal notaFiscal in listaNotaFiscal)
            {
                MV_Nota_Fiscal notasMV = new MV_Nota_Fiscal();
                notasMV.Numero = notaFiscal.Numero;
                // A note with no linked receipt is still listed, with IdRecebimento left at its
                // default.
                if (notaFiscal.Recebimento != null)
                    notasMV.IdRecebimento = notaFiscal.Recebimento.Id_Recebimento;

                ModelViewNotasFisc.Add(notasMV);
            }
            return ModelViewNotasFisc;
        }

        public static List<MV_Recebimento> RetornaListaRecebimento(DateTime dataInicial, DateTime dataFinal)
        {
            // Includes receipts in every Situacao; only RetornaListaProdutosRecebidos restricts
            // them to Concluido.
            IList<RCB_Recebimento> listaRecebimento = RepositorioFactory<WelleLio.Dominio.IEntidade>
                .CriarRepositorio()
                .RepositorioSession
                .QueryOver<RCB_Recebimento>()
                .Where(x => x.Data_Conferencia >= dataInicial && x.Data_Conferencia <= dataFinal)
                .List();

            List<MV_Recebimento> ModelViewReceb = new List<MV_Recebimento>();
            foreach (RCB_Recebimento recebimento in listaRecebimento)
            {
                MV_Recebimento recebMV = new MV_Recebimento();
                recebMV.IdRecebimento = recebimento.Id_Recebimento;

                recebMV.Situacao = recebimento.Situacao;
                recebMV.Situacao_Alocacao = recebimento.Situacao_Alocacao;
                // Data_Recebimento is taken from Data_Conferencia, the same field used for the
                // date filter.
                recebMV.Data_Recebimento = recebimento.Data_Conferencia;
                recebMV.Data_Hora_Inicio = recebimento.Data_Hora_Inicio;
                recebMV.Data_Hora_Termino = recebimento.Data_Hora_Termino;
                
                ModelViewReceb.Add(recebMV);
            }
            return ModelViewReceb;
        }

        public static IList<MV_Produto_Recebido> RetornaListaProdutosRecebidos(DateTime dataInicial, DateTime dataFinal)
        {
            var repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            //Atribuições alias Entidades                                      
            RCB_Recebimento_Lote aliasRecebimentoLote = null;
            RCB_Recebimento aliasRecebimento = null;
            RCB_Recebimento_Coleta aliasRecebimentoColeta = null;
            LGT_Produto aliasProduto = null;
            // Never dereferenced; it only supplies property names to WithAlias for AliasToBean.
            MV_Produto_Recebido model = null;

            // Sums collected quantity per product over concluded receipts in range. The joins are
            // inner joins, so a collection lacking a lot, a receipt or a product is dropped.
            // Grouping on Id_Produto, Referencia and Descricao yields one row per product; for
            // example, collections of 2 and 5 units of one product give Quantidade 7.
            return repositorio.RepositorioSession.QueryOver(() => aliasRecebimentoColeta)
                .JoinAlias(x => x.Recebimento_Lote, () => aliasRecebimentoLote)
                .JoinAlias(() => aliasRecebimentoLote.Recebimento, () => aliasRecebimento)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .Where(() => aliasRecebimento.Data_Conferencia >= dataInicial && aliasRecebimento.Data_Conferencia <= dataFinal && (aliasRecebimento.Situacao == Dominio.Enumerados.SituacaoRecebimento.Concluido))
                .SelectList(l => l.SelectSum(() => aliasRecebimentoColeta.Quantidade)
                    .WithAlias(() => model.Quantidade).SelectGroup(() => aliasProduto.Id_Produto)
                    .WithAlias(() => model.IdProduto).SelectGroup(() => aliasProduto.Referencia)
                    .WithAlias(() => model.Referencia).SelectGroup(() => aliasProduto.Descricao)
                    .WithAlias(() => model.Descricao))
                .TransformUsing(Transformers.AliasToBean<MV_Produto_Recebido>()).List<MV_Produto_Recebido>();
        }
    }
}
