/*
 * Maps EXP_Expedicao_Coleta to expedicao_coleta; the expedicao and the product are required
 * foreign keys.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Expedicao
{
    public class EXP_Expedicao_ColetaMap : ClassMap<EXP_Expedicao_Coleta>
    {
        public EXP_Expedicao_ColetaMap()
        {
            Table("expedicao_coleta");

            Id(x => x.Id_Expedicao_Coleta, "id_expedicao_coleta").GeneratedBy.Native();
            References(x => x.Expedicao, "id_expedicao").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            // Uses a 15,3 decimal, matching auditoria_coleta, with values up to
            // 999,999,999,999.999.
            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(3);
        }
    }
}
