namespace Selnelin.Dominio.Entidades
{
    public class DLR_Nota_Fiscal_Saida_Item
    {
        public virtual DLR_Nota_Fiscal_Saida Nota_Fiscal_Saida { get; set; }
        public virtual DLR_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Nota_Fiscal_Saida.Serie_Nota_Fiscal.GetHashCode() ^ Nota_Fiscal_Saida.NF_Nr.GetHashCode() ^ Produto.Codigo_Produto.GetHashCode();
        }
    }
}
