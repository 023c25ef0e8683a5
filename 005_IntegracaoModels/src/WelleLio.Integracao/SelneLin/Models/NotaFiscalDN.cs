/*
 * Plain models for an invoice header and its items, with no XML mapping. The header holds its
 * items in Itens, and both carry an NfLancamento value.
 */
using System;
using System.Collections.Generic;

namespace WelleLio.Integracao.SelneLin.Models
{
    public class NotaFiscalDN
    {
        public NotaFiscalDN()
        {
            // Itens starts out empty, so items can be added without a null check.
            Itens = new List<NotaFiscalItemDN>();
        }

        public List<NotaFiscalItemDN> Itens {get;set;}
        public String NfLancamento {get;set;}

        public String ChaveAcesso { get; set; }
        public String Numero {get;set;}
        public String Serie {get;set; }
        public DateTime DataEmissao { get; set; }

        public DateTime DataHoraCadastro { get; set; }
        /// <summary>
        /// Only the entry time can be null. The other DateTime fields read as DateTime.MinValue
        /// when never set.
        /// </summary>
        public DateTime? DataHoraEntrada { get; set; }

    }

    public class NotaFiscalItemDN
    {
        public String NfLancamento { get; set; }
        public String CodigoProduto { get; set; }

        public Decimal Quatidade { get; set; }
    }
}
