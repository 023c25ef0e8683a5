/*
 * Links a product to a branch and stores the integration code the product has at that branch.
 */
namespace WelleLio.Dominio.Entidades
{
    public class LGT_Produto_Filial : IEntidade
    {
        public virtual int Id_Produto_Filial { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual string Codigo_Integracao { get; set; }
    }
}
