/*
 * A receiving done at a branch by a user, with a situation, a conference date, optional start and
 * end times and an allocation situation. Fiscal notes, lots, nonconformity links and load
 * manifests refer to it.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class RCB_Recebimento : IEntidade
    {
        public virtual int Id_Recebimento { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual SituacaoRecebimento Situacao { get; set; }
        public virtual DateTime Data_Conferencia { get; set; }
        public virtual DateTime? Data_Hora_Inicio { get; set; }
        public virtual DateTime? Data_Hora_Termino { get; set; }
        public virtual SituacaoAlocacaoConferenciaRecebimento Situacao_Alocacao { get; set; }
    }
}
