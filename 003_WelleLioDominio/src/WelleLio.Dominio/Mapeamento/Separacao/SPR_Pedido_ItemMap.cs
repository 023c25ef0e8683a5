/*
 * Maps order lines to pedido_item; each line needs an order and a produto_endereco_estoque row, so
 * the line names a product at a specific stock address rather than just a product.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class SPR_Pedido_ItemMap : ClassMap<SPR_Pedido_Item>
    {
        public SPR_Pedido_ItemMap()
        {
            Table("pedido_item");
            Id(x => x.Id_Pedido_Item, "id_pedido_item").GeneratedBy.Native();
            References(x => x.Pedido, "id_pedido").Not.Nullable();
            References(x => x.Produto_Endereco_Estoque, "id_produto_endereco_estoque").Not.Nullable();
            Map(x => x.Quantidade, "quantidade").Precision(13).Scale(3).Not.Nullable();
			Map(x => x.Codigo_Integracao, "codigo_integracao");
			// Encaminhado_Separacao and Cancelado carry no nullability rule, unlike quantidade.
			Map(x => x.Encaminhado_Separacao, "encaminhado_separacao");
            Map(x => x.Cancelado, "cancelado");
        }
    }
}
