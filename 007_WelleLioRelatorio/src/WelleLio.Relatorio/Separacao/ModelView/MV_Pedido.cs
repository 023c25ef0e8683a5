/*
 * Report row for an order, holding an integer id, the order number as text and a nullable
 * separation id.
 */
using WelleLio.Dominio.Entidades;
using System;

namespace WelleLio.Relatorio.Separacao.ModelView
{
    public class MV_Pedido
    {
        public Int32 IdPedido { get; set; }

        public string Numero { get; set; }

        public Int32? IdSeparacao { get; set; }
    }
}
