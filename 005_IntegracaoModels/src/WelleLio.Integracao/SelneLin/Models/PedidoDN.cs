/*
 * Plain models for an order and its item lines. PedidoDN keeps the lines in Itens, which the
 * constructor starts empty, so callers can add to it without a null check.
 */
using System;
using System.Collections.Generic;

namespace WelleLio.Integracao.SelneLin.Models
{
    public class PedidoDN
    {
        public PedidoDN()
        {
            Itens = new List<PedidoItemDN>();
        }

        public List<PedidoItemDN> Itens { get; set; }

        public String CodigoFuncionario { get; set; }
        public String CodigoPedido { get; set; }
        public DateTime DataHoraPedido { get; set; }
        public String Vendedor { get; set; }   
        public String NumeroNota { get; set; }

    }

    public class PedidoItemDN
    {
        public String CodigoProduto { get; set; }

        public decimal Quantidade { get; set; }

    }

    

}
