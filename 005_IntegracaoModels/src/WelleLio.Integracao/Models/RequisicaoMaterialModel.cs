/*
 * Data holders for a request and its product lines. The constructor starts Produtos empty. The
 * request number and the order number are each kept both as text and as Int32. Every line repeats
 * both numbers and Vendedor from its header and adds its own quantity and time.
 */
using System;
using System.Collections.Generic;

namespace WelleLio.Integracao.Models
{
    public class RequisicaoMaterialModel
    {
        public RequisicaoMaterialModel()
        {
            Produtos = new List<ProdutoRequisicaoMaterialModel>();
        }
        public String NumeroRequisicao { get; set; }
        public String NumeroOrdemServico { get; set; }
        public Int32 NumeroRequisicaoInt { get; set; }
        public Int32 NumeroOrdemServicoInt { get; set; }
        public List<ProdutoRequisicaoMaterialModel> Produtos { get; set; }
        public string Vendedor { get; set; }
    }
    public class ProdutoRequisicaoMaterialModel
    {
        public String NumeroRequisicao { get; set; }
        public String NumeroOrdemServico { get; set; }
        public String CodigoProduto { get; set; }
        public Decimal QuantidadeRequisicao { get; set; }
        public DateTime DataHoraRequisicao { get; set; }
        public string Vendedor { get; set; }
    }
}
