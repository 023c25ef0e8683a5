/*
 * Entity for a fiscal note that ties a branch, a supplier person and a receiving to the note's
 * key, series, number and times. All of its properties are virtual and publicly settable.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class FIS_Nota_Fiscal : IEntidade
    {
        public virtual Int32 Id_Nota_Fiscal { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual PES_Pessoa Pessoa_Fornecedor { get; set; }
        public virtual RCB_Recebimento Recebimento { get; set; }
        public virtual String Chave_Acesso { get; set; }
        public virtual String Serie { get; set; }
        public virtual Int32 Numero { get; set; }
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual String Codigo_Integracao { get; set; }
        public virtual DateTime Data_Hora_Cadastro_ERP { get; set; }
        /// <summary>
        /// This is the only nullable time here. The emission and ERP registration fields hold
        /// DateTime.MinValue when they are never set.
        /// </summary>
        public virtual DateTime? Data_Hora_Entrada { get; set; }
    }
}
