/*
 * Header of a standalone reading session for a Filial and responsible user, with Situacao, start
 * time, optional end time and a Tempo value.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Leitura_Avulsa : IEntidade
    {
        public virtual int Id_Leitura_Avulsa { get; set; }
        public virtual SIS_Usuario Usuario_Responsavel { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual Enumerados.SituacaoLeituraAvulsa Situacao { get; set; }
        public virtual string Desricao { get; set; }
        public virtual DateTime Data_Hora_Inicio { get; set; }
        public virtual DateTime? Data_Hora_Termino { get; set; }
        /// <summary>
        /// Tempo is held separately from the start and end times and is not computed from them in
        /// this class.
        /// </summary>
        public virtual TimeSpan Tempo { get; set; }
    }
}
