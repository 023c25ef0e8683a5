/*
 * Maps orders to blc_pb, keyed by fun_cd and pb_nr together, so pb_nr is unique only within one
 * fun_cd.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_PedidoMap : ClassMap<DLR_Pedido>
    {
        public DLR_PedidoMap()
        {
            Table("blc_pb");
            CompositeId().KeyProperty(x => x.Codigo_Funcionario, "fun_cd").KeyProperty(x => x.Codigo_Pedido,"pb_nr");

            // Links the outgoing note by nf_serie then nf_nr, matching the ger_nfs key order.
            References(x => x.Nota_Saida).Columns(new[] { "nf_serie", "nf_nr" });
            Map(x => x.Data_Pedido, "pb_dt");
            Map(x => x.Hora_Pedido, "pb_hr");
            Map(x => x.Impresso, "pb_impresso");
            Map(x => x.Observacao_Interna, "pb_obsinter");
        }
    }
}
