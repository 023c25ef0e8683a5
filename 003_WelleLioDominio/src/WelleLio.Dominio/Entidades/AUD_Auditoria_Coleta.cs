/*
 * One collected entry in an audit lot: the Quantidade of a product at an LGT_Endereco_Estoque,
 * stored with 15 digits, 3 of them decimal.
 */
namespace WelleLio.Dominio.Entidades
{
    public class AUD_Auditoria_Coleta : IEntidade
    {
        public virtual int Id_Auditoria_Coleta { get; set; }
        public virtual AUD_Auditoria_Lote Auditoria_Lote { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }
    }
}
