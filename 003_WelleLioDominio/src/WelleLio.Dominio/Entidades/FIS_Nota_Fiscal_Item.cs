/*
 * One line of a fiscal note, pointing back to its note and to a product, with a sequence number
 * and a decimal quantity.
 */
namespace WelleLio.Dominio.Entidades
{
    public class FIS_Nota_Fiscal_Item : IEntidade
    {
        public virtual int Id_Nota_Fiscal_Item { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual int Sequencia { get; set; }
        public virtual decimal Quantidade { get; set; }
    }
}
