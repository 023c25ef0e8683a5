/*
 * Represents an order linked to an employee code and, optionally by reference, an outgoing
 * invoice. Its identity is the employee code plus the order code.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Pedido
    {
        public virtual string Codigo_Funcionario { get; set; }
        public virtual string Codigo_Pedido { get; set; }
        public virtual DateTime Data_Pedido { get; set; }
        public virtual int Hora_Pedido { get; set; }
        public virtual string Impresso { get; set; }
        public virtual DLR_Nota_Fiscal_Saida Nota_Saida { get; set; }
        public virtual string Observacao_Interna { get; set; }

        public override bool Equals(object obj)
        {
            var outro = obj as DLR_Pedido;
            // The same Codigo_Pedido under different Codigo_Funcionario values gives distinct
            // orders. Dates, print flag, notes and the linked invoice are ignored for equality.
            return outro != null && Codigo_Funcionario == outro.Codigo_Funcionario && Codigo_Pedido == outro.Codigo_Pedido;
        }

        public override int GetHashCode()
        {
            return Codigo_Funcionario.GetHashCode() ^ Codigo_Pedido.GetHashCode();
        }
    }
}
