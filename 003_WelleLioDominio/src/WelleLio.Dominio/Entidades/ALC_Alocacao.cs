/*
 * Allocation record persisted by ALC_AlocacaoMap to the alocacao table; every property is virtual
 * so NHibernate can proxy the entity for lazy loading.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class ALC_Alocacao : IEntidade
    {
        public virtual int Id_Alocacao { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual DateTime Data_Alocacao { get; set; }
        public virtual Enumerados.SituacaoAlocacao Situacao { get; set; }
        /// <summary>
        /// The map leaves both receipt links nullable, so either may be null.
        /// </summary>
        public virtual RCB_Recebimento Recebimento { get; set; }
        public virtual RCB_Recebimento_Lote Recebimento_Lote { get; set; }
        public virtual bool Avulsa { get; set; }
        public virtual string Observacao { get; set; }
    }
}
