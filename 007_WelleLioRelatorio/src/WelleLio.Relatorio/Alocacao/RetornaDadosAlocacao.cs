/*
 * Counts, for each stock address code, how many allocated-product rows belong to concluded
 * allocations dated within an inclusive date range. A single NHibernate QueryOver joins the
 * allocated product to its allocation, to its product-address-stock link and to that link's stock
 * address. It filters on the allocation, groups by address code and maps each group to
 * MV_Endereco_Alocado through AliasToBean.
 */
using WelleLio.Dominio.Entidades;
using WelleLio.Relatorio.Alocacao.ModelView;
using WelleLio.Framework.Repositorio;
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate.Transform;
using WelleLio.Dominio;
using static WelleLio.Dominio.Enumerados;


namespace WelleLio.Relatorio.Alocacao
{
    public class RetornaDadosAlocacao
    {
        public static IList<MV_Endereco_Alocado> RetornaEnderecosAlocadas(DateTime dataInicial, DateTime dataFinal)
        {
            var repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            //Atribuições alias Entidades                                      
            ALC_Alocacao_Produto_Alocado aliasAlocacaoProdAlocado = null;
            ALC_Alocacao aliasAlocacao = null;
            LGT_Produto_Endereco_Estoque aliasProdutoEnderecoEstoque = null;
            LGT_Endereco_Estoque aliasEnderecoEstoque = null;
            // Never dereferenced; it only names the target properties in WithAlias, which
            // AliasToBean uses to fill the result objects.
            MV_Endereco_Alocado model = null;           

            return repositorio.RepositorioSession.QueryOver(() => aliasAlocacaoProdAlocado)
                .JoinAlias(x => x.Alocacao, () => aliasAlocacao)
                .JoinAlias(x => x.Produto_Endereco_Estoque, () => aliasProdutoEnderecoEstoque)
                .JoinAlias(() => aliasProdutoEnderecoEstoque.Endereco_Estoque, () => aliasEnderecoEstoque)
                .Where(() => aliasAlocacao.Data_Alocacao >= dataInicial && aliasAlocacao.Data_Alocacao <= dataFinal && aliasAlocacao.Situacao == Dominio.Enumerados.SituacaoAlocacao.Concluida)
                .SelectList(l => l.SelectGroup(() => aliasEnderecoEstoque.Codigo).WithAlias(() => model.CodigoEndereco).SelectCount(() => aliasEnderecoEstoque.Codigo).WithAlias(() => model.Quantidade))
                .TransformUsing(Transformers.AliasToBean<MV_Endereco_Alocado>()).List<MV_Endereco_Alocado>();
        }
    }
}
