/*
 * Report row that keeps every field as a string, including the date and the quantity. Callers must
 * therefore format the values before setting them.
 */
using System;

namespace WelleLio.Relatorio.Recebimento.ModelView
{
    public class MV_Rcb_Notas_Inconformidades
    {
        public String Recebimento { get; set; }


        public String Nota { get; set; }


        public String Emissao { get; set; }


        public String Operador { get; set; }

        public String Inconformidade { get; set; }
        public String Produto { get; set; }
        /// <summary>
        /// The quantity is text here, unlike the numeric quantities in the other rows.
        /// </summary>
        public String Quantidade { get; set; }
    }
}
