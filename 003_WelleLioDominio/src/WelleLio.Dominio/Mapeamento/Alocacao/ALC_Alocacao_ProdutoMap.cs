/*
 * Maps ALC_Alocacao_Produto to alocacao_produto; the allocation and the product are both required
 * foreign keys.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Alocacao
{
    public class ALC_Alocacao_ProdutoMap : ClassMap<ALC_Alocacao_Produto>
    {
        public ALC_Alocacao_ProdutoMap()
        {
            Table("alocacao_produto");

            Id(x => x.Id_Alocacao_Produto, "id_alocacao_produto").GeneratedBy.Native();
            References(x => x.Alocacao, "id_alocacao").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            // Precision 13 with scale 3 holds values up to 9,999,999,999.999; the column itself
            // accepts null.
            Map(x => x.Quantidade, "quantidade").Precision(13).Scale(3);
        }
    }
}
