/*
 * Pairs an integer number with a receiving id that is nullable and so may be left unset.
 */
using WelleLio.Dominio.Entidades;
using System;

namespace WelleLio.Relatorio.Recebimento.ModelView
{
    public class MV_Nota_Fiscal
    {
        public Int32 Numero { get; set; }

        public Int32? IdRecebimento { get; set; }
    }
}
