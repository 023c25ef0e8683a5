/*
 * Report row for one separation, with a required date, optional start and end times, and two
 * status values taken from domain enumerations.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Relatorio.Separacao.ModelView
{
    public class MV_Separacao
    {
        public Int32 IdSeparacao { get; set; }

        public DateTime DataSeparacao { get; set; }

        /// <summary>
        /// Nullable, so a missing start or end time is kept as null.
        /// </summary>
        public DateTime? Data_Hora_Inicio { get; set; }

        public DateTime? Data_Hora_Termino { get; set; }

        public SituacaoSeparacao Situacao { get; set; }

        public SituacaoSeparacaoExpedicao SituacaoExpedicao { get; set; }

    }
}
