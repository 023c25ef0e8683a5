/*
 * Product entity holding only descriptive text: description, reference, unit of measure and notes.
 * Codes, stock addresses and branch links point to it from other entities.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class LGT_Produto : IEntidade
    {
        public virtual int Id_Produto { get; set; }
        public virtual String Descricao { get; set; }
        public virtual String Referencia { get; set; }
        public virtual String Unidade_Medida { get; set; }
        public virtual String Observacoes { get; set; }
    }
}
