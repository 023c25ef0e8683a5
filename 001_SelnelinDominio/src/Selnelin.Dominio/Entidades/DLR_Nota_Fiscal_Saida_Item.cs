/*
 * Pairs an outgoing invoice with a product and a quantity, identified by the invoice's series and
 * number plus the product code.
 */
namespace Selnelin.Dominio.Entidades
{
    public class DLR_Nota_Fiscal_Saida_Item
    {
        public virtual DLR_Nota_Fiscal_Saida Nota_Fiscal_Saida { get; set; }
        public virtual DLR_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }

        public override bool Equals(object obj)
        {
            var outro = obj as DLR_Nota_Fiscal_Saida_Item;
            // Both Nota_Fiscal_Saida and Produto must be non-null on each side, because the
            // comparison reads their key fields directly. Quantidade is not compared, so it never
            // affects equality or the hash.
            return outro != null && Nota_Fiscal_Saida.Serie_Nota_Fiscal == outro.Nota_Fiscal_Saida.Serie_Nota_Fiscal && Nota_Fiscal_Saida.NF_Nr == outro.Nota_Fiscal_Saida.NF_Nr && Produto.Codigo_Produto == outro.Produto.Codigo_Produto;
        }

        public override int GetHashCode()
        {
            return Nota_Fiscal_Saida.Serie_Nota_Fiscal.GetHashCode() ^ Nota_Fiscal_Saida.NF_Nr.GetHashCode() ^ Produto.Codigo_Produto.GetHashCode();
        }
    }
}
