/*
 * An order line that reaches its product through a product-stock-address row, so each item also
 * fixes the stock location. It carries a quantity, an integration code and forwarded and cancelled
 * flags.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SPR_Pedido_Item : IEntidade
    {
        public virtual int Id_Pedido_Item { get; set; }
        public virtual SPR_Pedido Pedido { get; set; }
        public virtual LGT_Produto_Endereco_Estoque Produto_Endereco_Estoque { get; set; }
        public virtual Decimal Quantidade { get; set; }
        public virtual string Codigo_Integracao { get; set; }
        public virtual bool Encaminhado_Separacao { get; set; }
        public virtual bool Cancelado { get; set; }
    }
}
