/*
 * A lot within an audit, identified by a Codigo of at most 50 characters.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class AUD_Auditoria_Lote : IEntidade
    {
        public virtual int Id_Auditoria_Lote { get; set; }
        public virtual AUD_Auditoria Auditoria { get; set; }
        public virtual string Codigo { get; set; }
        public virtual DateTime Data_Hora_Abertura { get; set; }
        /// <summary>
        /// Aberto is stored independently of the two timestamps, and nothing in this class keeps
        /// them in step.
        /// </summary>
        public virtual Nullable<DateTime> Data_Hora_Encerramento { get; set; }
        public virtual bool Aberto { get; set; }
    }
}
