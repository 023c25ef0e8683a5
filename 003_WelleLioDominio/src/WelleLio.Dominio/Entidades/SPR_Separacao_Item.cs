/*
 * One item of a separation, pointing to a product at a stock address and holding Quantidade and
 * Quantidade_Separada side by side as decimals.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SPR_Separacao_Item : IEntidade
    {     
        public virtual Int32 Id_Separacao_Item { get; set; }
        public virtual SPR_Separacao Separacao { get; set; }
        public virtual LGT_Produto_Endereco_Estoque Produto_Endereco_Estoque { get; set; }
        public virtual Decimal Quantidade { get; set; }
        public virtual Decimal Quantidade_Separada { get; set; }
    }
}
