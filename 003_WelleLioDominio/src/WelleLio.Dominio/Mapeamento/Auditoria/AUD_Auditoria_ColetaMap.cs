/*
 * Maps AUD_Auditoria_Coleta to auditoria_coleta; the lot, the product and the stock address are
 * all required foreign keys.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Auditoria
{
    public class AUD_Auditoria_ColetaMap : ClassMap<AUD_Auditoria_Coleta>
    {
        public AUD_Auditoria_ColetaMap()
        {
            Table("auditoria_coleta");

            Id(x => x.Id_Auditoria_Coleta, "id_auditora_coleta").GeneratedBy.Native();
            References(x => x.Auditoria_Lote, "id_auditoria_lote").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            References(x => x.Endereco_Estoque, "id_endereco_estoque").Not.Nullable();
            // Precision 15 with scale 3 allows 12 integer digits, up to 999,999,999,999.999, which
            // is wider than the 13,3 used for allocation quantities.
            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(3);
        }
    }
}
