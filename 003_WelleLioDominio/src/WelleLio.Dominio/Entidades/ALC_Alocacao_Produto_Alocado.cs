/*
 * Records the quantity of an allocation placed on one LGT_Produto_Endereco_Estoque;
 * ALC_Alocacao_Produto_AlocadoMap makes all three fields required.
 */
namespace WelleLio.Dominio.Entidades
{
    public class ALC_Alocacao_Produto_Alocado : IEntidade
    {
        public virtual int Id_Alocacao_Produto_Alocado { get; set; }
        public virtual ALC_Alocacao Alocacao { get; set; }
        public virtual LGT_Produto_Endereco_Estoque Produto_Endereco_Estoque { get; set; }
        public virtual decimal Quantidade_Alocada { get; set; }
    }
}
