/*
 * Loads order and separation data for reports over an inclusive date range, with one static method
 * per view. RetornaListaPedido and RetornaListaSeparacao fetch whole entities and copy fields into
 * model views in a loop. RetornaListaProdutosSeparados and RetornaEnderecosSeparado aggregate
 * separation items in the database and let AliasToBean build the rows. Each method takes its own
 * repository from RepositorioFactory and shares no state, so call order does not matter.
 */
using WelleLio.Dominio.Entidades;
using WelleLio.Relatorio.Separacao.ModelView;
using WelleLio.Framework.Repositorio;
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate.Transform;
using WelleLio.Dominio;


namespace WelleLio.Relatorio.Separacao
{
    public class RetornaDadosSeparacao
    {
        public static List<MV_Pedido> RetornaListaPedido(DateTime dataInicial, DateTime dataFinal) 
        {
            // Filters on Data_Pedido, while the separation queries filter on Data_Separacao.
            IList<SPR_Pedido> listaPedidos = RepositorioFactory<WelleLio.Dominio.IEntidade>
                .CriarRepositorio()
                .RepositorioSession
                .QueryOver<SPR_Pedido>()
                .Where(x => x.Data_Pedido >= dataInicial && x.Data_Pedido <= dataFinal)
                .List();

            List<MV_Pedido> ModelViewPedidos = new List<MV_Pedido>();
            foreach (SPR_Pedido pedido in listaPedidos)
            {
                MV_Pedido pedidoMV = new MV_Pedido();
                pedidoMV.IdPedido = pedido.Id_Pedido;
                pedidoMV.Numero = pedido.Numero;
                // An order without a separation is still listed, with IdSeparacao left at its
                // default.
                if (pedido.Separacao != null)
                    pedidoMV.IdSeparacao = pedido.Separacao.Id_Separacao;


                ModelViewPedidos.Add(pedidoMV);
            }
            return ModelViewPedidos;
        }

        public static List<MV_Separacao> RetornaListaSeparacao(DateTime dataInicial, DateTime dataFinal)
        {
            // Returns separations in every Situacao; the two aggregate queries below keep only
            // Concluida.
            IList<SPR_Separacao> listaSeparacao = RepositorioFactory<WelleLio.Dominio.IEntidade>
                .CriarRepositorio()
                .RepositorioSession
                .QueryOver<SPR_Separacao>()
                .Where(x => x.Data_Separacao >= dataInicial && x.Data_Separacao <= dataFinal)
                .List();

            List<MV_Separacao> ModelViewSeparacao = new List<MV_Separacao>();
            foreach (SPR_Separacao separacao in listaSeparacao)
            {
                MV_Separacao separacaoMV = new MV_Separacao();
                separacaoMV.IdSeparacao = separacao.Id_Separacao;

                separacaoMV.DataSeparacao = separacao.Data_Separacao;
                separacaoMV.Situacao = separacao.Situacao;
                separacaoMV.SituacaoExpedicao = separacao.SituacaoExpedicao;
                separacaoMV.Data_Hora_Inicio = separacao.Data_Hora_Inicio;
                separacaoMV.Data_Hora_Termino = separacao.Data_Hora_Termino;

                ModelViewSeparacao.Add(separacaoMV);
            }
            return ModelViewSeparacao;
        }

        public static IList<MV_Produto_Separado> RetornaListaProdutosSeparados(DateTime dataInicial, DateTime dataFinal)
        {
            var repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            //Atribuições alias Entidades                                      
            SPR_Separacao_Item aliasSeparacaoItem = null;
            SPR_Separacao aliasSeparacao = null;
            LGT_Produto aliasProduto = null;
            LGT_Produto_Endereco_Estoque aliasProdutoEndEstoque = null;
            // Never dereferenced; it only names the properties WithAlias maps for AliasToBean.
            MV_Produto_Separado model = null;

            // Joins each item to its separation and, through the product-address-stock link, to
            // the product, all as inner joins. Item quantity is summed, grouped by Id_Produto,
            // Referencia and Descricao. For example, items of 2 and 5 units of one product taken
            // from two addresses give a single row with Quantidade 7.
            return repositorio.RepositorioSession.QueryOver(() => aliasSeparacaoItem)
                .JoinAlias(x => x.Separacao, () => aliasSeparacao)
                .JoinAlias(x => x.Produto_Endereco_Estoque, () => aliasProdutoEndEstoque)
                .JoinAlias(() => aliasProdutoEndEstoque.Produto, () => aliasProduto)
                .Where(() => aliasSeparacao.Data_Separacao >= dataInicial && aliasSeparacao.Data_Separacao <= dataFinal && aliasSeparacao.Situacao == Dominio.Enumerados.SituacaoSeparacao.Concluida)
                .SelectList(l => l.SelectSum(() => aliasSeparacaoItem.Quantidade).WithAlias(() => model.Quantidade).SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => model.IdProduto).SelectGroup(() => aliasProduto.Referencia).WithAlias(() => model.Referencia).SelectGroup(() => aliasProduto.Descricao).WithAlias(() => model.Descricao))
                .TransformUsing(Transformers.AliasToBean<MV_Produto_Separado>()).List<MV_Produto_Separado>();
        }

        public static IList<MV_Endereco_Separado> RetornaEnderecosSeparado(DateTime dataInicial, DateTime dataFinal)
        {
            var repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            //Atribuições alias Entidades                                      
            SPR_Separacao_Item aliasSeparacaoItem = null;
            SPR_Separacao aliasSeparacao = null;
            LGT_Produto_Endereco_Estoque aliasProdutoEnderecoEstoque = null;
            LGT_Endereco_Estoque aliasEnderecoEstoque = null;
            // Never dereferenced; it only supplies alias names for AliasToBean.
            MV_Endereco_Separado model = null;           

            // Counts concluded separation items in range per stock address code. For example,
            // three items taken from address A1 and one from B2 give rows (A1, 3) and (B2, 1). The
            // count is of item rows, not of item quantities.
            return repositorio.RepositorioSession.QueryOver(() => aliasSeparacaoItem)
                .JoinAlias(x => x.Separacao, () => aliasSeparacao)
                .JoinAlias(x => x.Produto_Endereco_Estoque, () => aliasProdutoEnderecoEstoque)
                .JoinAlias(() => aliasProdutoEnderecoEstoque.Endereco_Estoque, () => aliasEnderecoEstoque)
                .Where(() => aliasSeparacao.Data_Separacao >= dataInicial && aliasSeparacao.Data_Separacao <= dataFinal && aliasSeparacao.Situacao == Dominio.Enumerados.SituacaoSeparacao.Concluida)
                .SelectList(l => l.SelectGroup(() => aliasEnderecoEstoque.Codigo).WithAlias(() => model.CodigoEndereco).SelectCount(() => aliasEnderecoEstoque.Codigo).WithAlias(() => model.Quantidade))
                .TransformUsing(Transformers.AliasToBean<MV_Endereco_Separado>()).List<MV_Endereco_Separado>();
        }
    }
}
