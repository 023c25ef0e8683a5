/*
 * Ties a GER_Inconformidade_Geral entry to a load manifest, in the same way the receiving
 * nonconformity entity ties one to a receiving.
 */
using System;

namespace WelleLio.Dominio.Entidades.Recebimento
{
    public class RCB_Romaneio_Inconformidade : IEntidade
    {
        public virtual Int32 Id_Romaneio_Inconformidade { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
        public virtual RCB_Romaneio_Carga Romaneio { get; set; }
    }
}
