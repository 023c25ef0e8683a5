/*
 * One product line of an allocation; ALC_Alocacao_ProdutoMap stores Quantidade with 13 digits, 3
 * of them decimal.
 */
namespace WelleLio.Dominio.Entidades
{
    public class ALC_Alocacao_Produto : IEntidade
    {
        public virtual int Id_Alocacao_Produto { get; set; }
        public virtual ALC_Alocacao Alocacao { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }
    }
}
