/*
 * Audit header persisted by AUD_AuditoriaMap: Filial, Usuario_Responsavel and Situacao are
 * required, and Nome is capped at 150 characters.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class AUD_Auditoria : IEntidade
    {
        public virtual int Id_Auditoria { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario_Responsavel { get; set; }
        public virtual string Nome { get; set; }
        public virtual Enumerados.SituacaoAuditoria Situacao { get; set; }
        public virtual DateTime Data_Prevista { get; set; }
        /// <summary>
        /// Start and end times are nullable, while Data_Prevista is a plain DateTime that cannot
        /// hold null.
        /// </summary>
        public virtual Nullable<DateTime> Data_Hora_Inicio { get; set; }
        public virtual Nullable<DateTime> Data_Hora_Termino { get; set; }
    }
}
