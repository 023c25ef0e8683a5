/*
 * Maps separation items to "separacao_item". Each item links one separation to one product stock
 * address and holds the requested and separated quantities.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class SPR_Separacao_ItemMap : ClassMap<SPR_Separacao_Item>
    {
        public SPR_Separacao_ItemMap()
        {
            Table("separacao_item");
            Id(x => x.Id_Separacao_Item, "id_separacao_item").GeneratedBy.Native();
            References(x => x.Separacao, "id_separacao").Not.Nullable();
            References(x => x.Produto_Endereco_Estoque, "id_produto_endereco_estoque").Not.Nullable();
            // Precision 13 with scale 3 allows 10 integer digits, two fewer than the 15-digit
            // quantities in the nonconformity and reading maps.
            Map(x => x.Quantidade, "quantidade").Precision(13).Scale(3);
            Map(x => x.Quantidade_Separada, "quantidade_separada").Precision(13).Scale(3);
        }
    }
}
