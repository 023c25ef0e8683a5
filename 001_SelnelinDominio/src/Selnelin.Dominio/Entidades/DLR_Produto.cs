/*
 * Product record keyed by Codigo_Produto, which DLR_ProdutoMap stores as pd_cd, the column the
 * item and stock maps use to reference a product.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Produto
    {
        public virtual string Codigo_Produto { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Descricao_Detalhe { get; set; }
        public virtual string Unidade_Medida { get; set; }
        public virtual string Referencia { get; set; }
        public virtual DateTime? Data_Cadastro { get; set; }
        public virtual DateTime? Data_Alteracao { get; set; }
    }
}
