/*
 * Maps order lines to blc_pbi with their own pbi_id key.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Pedido_ItemMap : ClassMap<DLR_Pedido_Item>
    {
        public DLR_Pedido_ItemMap()
        {
            Table("blc_pbi");
            Id(x => x.Id_Pedido_Item, "pbi_id");

            // fun_cd then pb_nr mirrors the blc_pb key order, which NHibernate pairs column by
            // column.
            References(x => x.Pedido).Columns(new [] {"fun_cd", "pb_nr"});
            References(x => x.Produto, "pd_cd");
            Map(x => x.Quantidade, "pb_qt");
            Map(x => x.Data_Alteracao, "pb_dtaut");
        }
    }
}
