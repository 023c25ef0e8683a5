/*
 * Report row for one receiving, with a required date, optional start and end times, and two status
 * values taken from domain enumerations.
 */
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Relatorio.Recebimento.ModelView
{
    public class MV_Recebimento
    {
        public Int32 IdRecebimento { get; set; }

        public DateTime Data_Recebimento { get; set; }

        /// <summary>
        /// Nullable, so a missing start or end time is kept as null.
        /// </summary>
        public DateTime? Data_Hora_Inicio { get; set; }

        public DateTime? Data_Hora_Termino { get; set; }

        public SituacaoRecebimento Situacao { get; set; }

        public SituacaoAlocacaoConferenciaRecebimento Situacao_Alocacao { get; set; }

    }
}
