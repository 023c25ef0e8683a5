/*
 * Describes an outgoing invoice with its series, numbers, issue date and time, access key, nature
 * code, seller and stock type. Its identity is the pair of series and NF_Nr, which other entities
 * use when they reference a sale invoice.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Nota_Fiscal_Saida
    {
        public virtual string Serie_Nota_Fiscal { get; set; }
        public virtual string NF_Nr { get; set; }
        public virtual string Numero_Nota_Fiscal { get; set; }
        public virtual DateTime Data_Emissao { get; set; }
        public virtual int Hora_Emissao { get; set; }
        public virtual string Chave_Acesso { get; set; }
        public virtual string Codigo_Natureza { get; set; }
        public virtual DLR_Funcionario Vendedor { get; set; }
        public virtual string Tipo_Estoque { get; set; }
        public virtual string Observacao { get; set; }

        public override bool Equals(object obj)
        {
            var outra = obj as DLR_Nota_Fiscal_Saida;
            // Only Serie_Nota_Fiscal and NF_Nr decide equality, so Numero_Nota_Fiscal can differ
            // between equal instances. GetHashCode combines the same two fields with XOR, which
            // keeps hashing consistent with this comparison.
            return outra != null && Serie_Nota_Fiscal == outra.Serie_Nota_Fiscal && NF_Nr == outra.NF_Nr;
        }

        public override int GetHashCode()
        {
            return Serie_Nota_Fiscal.GetHashCode() ^ NF_Nr.GetHashCode();
        }
    }
}
