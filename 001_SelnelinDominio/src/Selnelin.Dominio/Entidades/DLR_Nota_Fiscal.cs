/*
 * Holds a fiscal note header as virtual properties: access key, series, number, issue and
 * registration dates, and several type codes.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Nota_Fiscal
    {
        public virtual string Chave_Acesso { get; set; }
        public virtual string Serie { get; set; }
        public virtual string Numero { get; set; }
        public virtual DateTime Data_Emissao { get; set; }
        public virtual string Tipo { get; set; }
        public virtual string NF_Lancamento { get; set; }
        public virtual string Tipo_Emissao { get; set; }
        public virtual DateTime Data_Cadastro { get; set; }
        /// <summary>
        /// Registration time is kept as an int beside Data_Cadastro, not inside that DateTime.
        /// </summary>
        public virtual int Hora_Cadastro { get; set; }
        public virtual string Tipo_Documento { get; set; }
        public virtual string Tipo_Estoque { get; set; }
        /// <summary>
        /// Only nullable date on the header, so a note may carry no entry date.
        /// </summary>
        public virtual DateTime? Data_Entrada { get; set; }
    }
}
