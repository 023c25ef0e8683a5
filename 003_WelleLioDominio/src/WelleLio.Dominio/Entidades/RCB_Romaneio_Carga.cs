/*
 * Load manifest for a branch, holding its code, the registering user and time, a situation, a
 * manifest date, a receiving link and a note.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class RCB_Romaneio_Carga : IEntidade
    {
        /// <summary>
        /// The key property is spelled Id_Romaneio_Cargar, and code that uses it must match that
        /// exact name.
        /// </summary>
        public virtual int Id_Romaneio_Cargar { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual string Codigo_Romaneio_Carga { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual SituacaoRomaneioCarga Situacao { get; set; }
        public virtual DateTime Data_Romaneio_Carga { get; set; }
        public virtual RCB_Recebimento Recebimento { get; set; }
        public virtual string Observacao { get; set; }


    }
}
