/*
 * Attaches one code string to a product. Nothing here limits a product to a single code row.
 */
namespace WelleLio.Dominio.Entidades
{
    public class LGT_Produto_Codigo : IEntidade
    {
        public virtual int Id_Produto_Codigo { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual string Codigo { get; set; }

    }
}
