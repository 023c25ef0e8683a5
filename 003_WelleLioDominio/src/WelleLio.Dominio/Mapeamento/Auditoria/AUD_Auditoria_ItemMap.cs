/*
 * Maps AUD_Auditoria_Item to auditoria_item with a native id; every column is required.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Auditoria
{
    public class AUD_Auditoria_ItemMap : ClassMap<AUD_Auditoria_Item>
    {
        public AUD_Auditoria_ItemMap()
        {
            Table("auditoria_item");

            Id(x => x.Id_Auditoria_Item, "id_auditoria_item").GeneratedBy.Native();
            References(x => x.Auditoria, "id_auditoria").Not.Nullable();
            References(x => x.Produto_Endereco_Estoque, "id_produto_endereco_estoque").Not.Nullable();
            // No Precision or Scale is set here, so the decimal column takes NHibernate's default
            // for the dialect.
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
        }
    }
}
