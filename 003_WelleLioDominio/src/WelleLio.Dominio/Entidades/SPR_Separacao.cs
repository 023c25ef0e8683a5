/*
 * A separation run at a branch by a user, with a date, separate separation and expedition
 * situations, optional start and end times and a note. Orders and separation items point to it.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SPR_Separacao : IEntidade
    {
        public virtual Int32 Id_Separacao { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual DateTime Data_Separacao { get; set; }
        public virtual SituacaoSeparacao Situacao { get; set; }
        public virtual SituacaoSeparacaoExpedicao SituacaoExpedicao { get; set; }
        public virtual DateTime? Data_Hora_Inicio { get; set; }
        public virtual DateTime? Data_Hora_Termino { get; set; }
        public virtual String Observacao { get; set; }
    }
}
