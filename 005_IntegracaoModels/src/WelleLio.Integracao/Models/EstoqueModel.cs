/*
 * Carries a code and description; ListarEstoques fills both from one column.
 */
using System;

namespace WelleLio.Integracao.Models
{
    public class EstoqueModel
    {
        public String Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
