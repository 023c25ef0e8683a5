/*
 * Action on a GER_Inconformidade_Geral: a user creates it for a GER_Setor with a forecast
 * completion date, and a user later concludes it.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Inconformidade_Geral_Acao : IEntidade
    {
        public virtual int Id_Acao { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
        public virtual SIS_Usuario Usuario_Geracao { get; set; }
        public virtual SIS_Usuario Usuario_Conclusao { get; set; }
        public virtual GER_Setor Setor { get; set; }
        public virtual DateTime Data_Hora_Geracao { get; set; }
        public virtual Enumerados.SituacaoAcaoInconformidadeGeral Situacao { get; set; }
        public virtual DateTime Data_Previsao_Conclusao { get; set; }
        /// <summary>
        /// This is the only nullable date here, so an action without a conclusion time can be
        /// stored; Data_Previsao_Conclusao cannot be null.
        /// </summary>
        public virtual DateTime? Data_Hora_Conclusao { get; set; }
        public virtual string Acao { get; set; }
    }
}
