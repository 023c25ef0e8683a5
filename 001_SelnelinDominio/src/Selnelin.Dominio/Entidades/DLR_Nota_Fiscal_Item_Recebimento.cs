/*
 * Records the quantity received for a product on an invoice, keyed by plain invoice and product
 * code strings rather than entity references, with equality and hashing built only from those two
 * keys.
 */
namespace Selnelin.Dominio.Entidades
{
    using System;

    public class DLR_Nota_Fiscal_Item_Recebimento
    {
        public virtual string NF_Lancamento { get; set; }
        public virtual string Codigo_Produto { get; set; }
        public virtual decimal Quantidade_Recebida { get; set; }

        /// <summary>
        /// Quantidade_Recebida takes no part in equality, so two receipts for the same invoice and
        /// product are equal whatever their quantities.
        /// </summary>
        public override bool Equals(object obj)
        {
            var outro = obj as DLR_Nota_Fiscal_Item_Recebimento;
            return outro != null && NF_Lancamento == outro.NF_Lancamento && Codigo_Produto == outro.Codigo_Produto;
        }

        public override int GetHashCode()
        {
            return NF_Lancamento.GetHashCode() ^ Codigo_Produto.GetHashCode();
        }
    }
}
