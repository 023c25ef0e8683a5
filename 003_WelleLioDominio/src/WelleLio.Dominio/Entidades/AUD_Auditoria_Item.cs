/*
 * Quantity per LGT_Produto_Endereco_Estoque within an audit; AUD_Auditoria_ItemMap makes the
 * audit, the link and Quantidade all required.
 */
namespace WelleLio.Dominio.Entidades
{
    public class AUD_Auditoria_Item : IEntidade
    {
        public virtual int Id_Auditoria_Item { get; set; }
        public virtual AUD_Auditoria Auditoria { get; set; }
        public virtual LGT_Produto_Endereco_Estoque Produto_Endereco_Estoque { get; set; }
        public virtual decimal Quantidade { get; set; }
    }
}
