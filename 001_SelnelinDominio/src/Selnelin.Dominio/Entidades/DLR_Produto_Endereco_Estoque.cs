/*
 * Tracks a product's stock at one stock type: its location text, total and blocked quantities, and
 * the last entry and exit dates. Product code plus stock type code form the identity.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Produto_Endereco_Estoque
    {
        public virtual DLR_Produto Produto { get; set; }
        public virtual DLR_Tipo_Estoque Tipo_Estoque { get; set; }
        public virtual string Local { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual decimal Quantidade_Bloqueada { get; set; }
        /// <summary>
        /// These dates are nullable, unlike the other fields, so they may hold no value.
        /// </summary>
        public virtual DateTime? Data_Ultima_Entrada { get; set; }
        public virtual DateTime? Data_Ultima_Saida { get; set; }

        public override bool Equals(object obj)
        {
            var outro = obj as DLR_Produto_Endereco_Estoque;
            // Local is not compared, so two records for the same product and stock type but
            // different locations count as equal and hash alike.
            return outro != null && Produto.Codigo_Produto == outro.Produto.Codigo_Produto && Tipo_Estoque.Codigo == outro.Tipo_Estoque.Codigo;
        }

        public override int GetHashCode()
        {
            return Produto.Codigo_Produto.GetHashCode() ^ Tipo_Estoque.Codigo.GetHashCode();
        }
    }
}
