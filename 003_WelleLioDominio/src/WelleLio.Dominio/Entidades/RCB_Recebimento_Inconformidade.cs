/*
 * Ties a GER_Inconformidade_Geral entry to a receiving and to a receiving lot, each held as a
 * separate reference.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class RCB_Recebimento_Inconformidade : IEntidade
    {
        public virtual Int32 Id_Recebimento_Inconformidade { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
        public virtual RCB_Recebimento Recebimento { get; set; }
        public virtual RCB_Recebimento_Lote Recebimento_Lote { get; set; }
    }
}
