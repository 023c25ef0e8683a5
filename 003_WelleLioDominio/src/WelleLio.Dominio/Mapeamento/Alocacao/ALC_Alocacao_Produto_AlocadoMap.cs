/*
 * Maps ALC_Alocacao_Produto_Alocado to alocacao_produto_alocado, requiring the allocation, the
 * LGT_Produto_Endereco_Estoque and the quantity.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Alocacao
{
    public class ALC_Alocacao_Produto_AlocadoMap : ClassMap<ALC_Alocacao_Produto_Alocado>
    {
        public ALC_Alocacao_Produto_AlocadoMap()
        {
            Table("alocacao_produto_alocado");

            Id(x => x.Id_Alocacao_Produto_Alocado, "id_alocacao_produto_alocado").GeneratedBy.Native();
            References(x => x.Alocacao, "id_alocacao").Not.Nullable();
            References(x => x.Produto_Endereco_Estoque, "id_produto_endereco_estoque").Not.Nullable();
            // Uses the same 13,3 decimal as alocacao_produto, so allocated and requested amounts
            // share a scale; for example, 2.5 is stored as 2.500.
            Map(x => x.Quantidade_Alocada, "quantidade_alocada").Not.Nullable().Precision(13).Scale(3);
        }
    }
}
