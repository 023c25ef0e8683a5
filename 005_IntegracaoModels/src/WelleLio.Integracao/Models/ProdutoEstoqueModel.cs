/*
 * One product's quantity at one stock location, keyed by the pair of codes.
 */
using System;

namespace WelleLio.Integracao.Models
{
    public class ProdutoEstoqueModel
    {
        public String CodigoProduto { get; set; }
        public String CodigoEstoque { get; set; }
        public Decimal Quantidade { get; set; }   
    }
}
