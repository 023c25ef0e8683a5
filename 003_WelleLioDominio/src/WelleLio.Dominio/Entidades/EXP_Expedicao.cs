/*
 * Expedicao check header tied to one SPR_Separacao and the user who checked it, with its
 * Data_Conferencia.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class EXP_Expedicao : IEntidade
    {
        public virtual int Id_Expedicao { get; set; }
        public virtual SPR_Separacao Separacao { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual DateTime Data_Conferencia { get; set; }
    }
}
