/*
 * Inconformity raised for a Filial, recording which GER_Inconformidade it is, the product and
 * Quantidade involved, the responsible user, when it was generated, and its Situacao and Tipo.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Inconformidade_Geral : IEntidade
    {
        public virtual int Id_Inconformidade_Geral { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual GER_Inconformidade Inconformidade { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual string Observacao { get; set; }
        public virtual SIS_Usuario Usuario_Responsavel { get; set; }
        public virtual DateTime Data_Geracao { get; set; }
        public virtual Enumerados.SituacaoInconformidadeGeral Situacao { get; set; }
        public virtual Enumerados.TipoInconformidade Tipo { get; set; }
        /// <summary>
        /// Id_Origem is a bare int rather than a mapped reference, so nothing here checks which
        /// record it names.
        /// </summary>
        public virtual int Id_Origem { get; set; }
        public virtual RCB_Romaneio_Carga_Volume Romaneio_Carga_Volume { get; set; }
    }
}
