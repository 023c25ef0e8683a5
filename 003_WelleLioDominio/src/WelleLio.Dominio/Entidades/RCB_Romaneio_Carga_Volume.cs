/*
 * One volume of a load manifest, with its code, a checked flag, a sequence number, a
 * PrioridadeVolume priority and a note.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class RCB_Romaneio_Carga_Volume : IEntidade
    {
        public virtual int Id_Romaneio_Carga_Volume { get; set; }
        public virtual RCB_Romaneio_Carga Romaneio_Carga { get; set; }
        public virtual String Codigo_Volume { get; set; }
        /// <summary>
        /// This flag is false until it is set, because bool fields default to false.
        /// </summary>
        public virtual bool Conferido { get; set; }
        public virtual int Sequencia { get; set; }
        public virtual PrioridadeVolume Prioridade { get; set; }
        public virtual string Observacao { get; set; }
    }
}
