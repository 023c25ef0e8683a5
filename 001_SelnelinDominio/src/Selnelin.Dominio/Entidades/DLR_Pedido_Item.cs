/*
 * Order line tying an order and a product to a decimal quantity, identified by its own integer
 * pbi_id rather than by the order's key.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Pedido_Item
    {
        public virtual int Id_Pedido_Item { get; set; }
        public virtual DLR_Pedido Pedido { get; set; }
        public virtual DLR_Produto Produto { get; set; }
        public virtual DateTime? Data_Alteracao { get; set; }
        public virtual decimal Quantidade { get; set; }

    }
}
