/*
 * Places a product at a stock address, with an address type from TipoEnderecoEstoque and a decimal
 * quantity.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class LGT_Produto_Endereco_Estoque : IEntidade
    {
        public virtual Int32 Id_Produto_Endereco_Estoque { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual TipoEnderecoEstoque Tipo_Endereco { get; set; }
        public virtual decimal Quantidade { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a row may carry no registration time or change time.
        /// </summary>
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

    }
}
