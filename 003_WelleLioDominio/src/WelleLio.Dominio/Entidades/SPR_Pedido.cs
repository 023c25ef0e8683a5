/*
 * An order at a branch that can be grouped into a separation. It holds a date, a separation
 * situation, a number, an integration code, an invoice number and emission time, a salesperson and
 * a note.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SPR_Pedido : IEntidade
    {
        public virtual Int32 Id_Pedido { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SPR_Separacao Separacao { get; set; }
        public virtual DateTime Data_Pedido { get; set; }
        public virtual SituacaoSeparacaoPedido Situacao_Seperacao { get; set; }
        /// <summary>
        /// The order number is a string here, while the fiscal note keeps its number as Int32.
        /// </summary>
        public virtual String Numero { get; set; }
        public virtual String Codigo_Integracao { get; set; }
        public virtual String Numero_Nota { get; set; }
        public virtual DateTime? Data_Hora_Emissao_Nota { get; set; }
        public virtual String Vendedor { get; set; }
        public virtual String Observacao { get; set; }
    }
}
