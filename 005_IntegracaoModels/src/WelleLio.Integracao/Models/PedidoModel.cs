/*
 * Data holders for a header with item lines. The constructor starts Itens as an empty list, so
 * items can be added at once. The same header holds the note number, series and nullable emission
 * time beside the NotaDePedido flag. Each item holds a product code, a Decimal quantity and its
 * own IdPedidoItem.
 */
using System;
using System.Collections.Generic;

namespace WelleLio.Integracao.Models
{
    public class PedidoModel
    {
        public PedidoModel()
        {
            Itens = new List<PedidoItemModel>();
        }
        public List<PedidoItemModel> Itens { get; set; }

        public String CodigoFuncionario { get; set; }
        public String CodigoPedido { get; set; }
        public DateTime DataHoraPedido { get; set; }
        public string Vendedor { get; set; }
        public string NumeroNota { get; set; }
        public DateTime? DataHoraEmissaoNota { get; set; }
        public string SerieNota { get; set; }
        public Boolean NotaDePedido { get; set; }
        public String CodigoIntegracaoEmpresa { get; set; }
        public String Observacao { get; set; }
    }
    public class PedidoItemModel
    {
        public String CodigoProduto { get; set; }
        public Decimal Quantidade { get; set; }
        public String IdPedidoItem { get; set; }        
    }
}
