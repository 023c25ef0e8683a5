/*
 * Report row for a received product, holding an integer id, a description, a reference text and a
 * decimal quantity.
 */
using WelleLio.Dominio.Entidades;
using System;

namespace WelleLio.Relatorio.Recebimento.ModelView
{
    public class MV_Produto_Recebido
    {
        public Int32 IdProduto { get; set; }

        public string Descricao { get; set; }

        public string Referencia { get; set; }

        public decimal Quantidade { get; set; } 

    }
}
