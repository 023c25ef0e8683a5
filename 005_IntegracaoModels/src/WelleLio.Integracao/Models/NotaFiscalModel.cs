/*
 * Data holders for a header with its item lines. The constructor starts Itens as an empty list, so
 * items can be added at once without a null check, and each item repeats NfLancamento, the field
 * it shares with its header.
 */
using System;
using System.Collections.Generic;

namespace WelleLio.Integracao.Models
{
    public class NotaFiscalModel
    {
        public NotaFiscalModel()
        {
            Itens = new List<NotaFiscalItemModel>();
        }
        public List<NotaFiscalItemModel> Itens { get; set; }

        public String NfLancamento { get; set; }
        public String ChaveAcesso { get; set; }
        public string Numero { get; set; }
        public string Serie { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataHoraCadastro { get; set; }
        /// <summary>
        /// Nullable, unlike the two other dates, so it may stay unset.
        /// </summary>
        public DateTime? DataHoraEntrada { get; set; }
    }
    public class NotaFiscalItemModel
    {
        public String NfLancamento { get; set; }
        public String CodigoProduto { get; set; }
        public Decimal Quatidade { get; set; }
        
    }
}
