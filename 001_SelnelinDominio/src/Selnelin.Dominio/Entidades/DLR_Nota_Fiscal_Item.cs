/*
 * Holds one line of an invoice entry: the invoice, the product, a purchase order number and a
 * quantity, compared and hashed by those first three as a composite key.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Nota_Fiscal_Item
    {
        public virtual DLR_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual DLR_Produto Produto { get; set; }
        public virtual string Numero_Pedido_Compra { get; set; }
        public virtual decimal Quantidade { get; set; }

        /// <summary>
        /// Quantity is ignored. Items are equal when the invoice's NF_Lancamento, the product code
        /// and the order number all match. Both references must be non-null, or comparing throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            var outro = obj as DLR_Nota_Fiscal_Item;
            return outro != null && Nota_Fiscal.NF_Lancamento == outro.Nota_Fiscal.NF_Lancamento && Produto.Codigo_Produto == outro.Produto.Codigo_Produto && Numero_Pedido_Compra == outro.Numero_Pedido_Compra;
        }

        public override int GetHashCode()
        {
            return Nota_Fiscal.NF_Lancamento.GetHashCode() ^ Produto.Codigo_Produto.GetHashCode() ^ Numero_Pedido_Compra.GetHashCode();
        }
    }
}
