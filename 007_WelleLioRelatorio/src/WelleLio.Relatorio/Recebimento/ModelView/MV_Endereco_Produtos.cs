/*
 * Report row that links an address to a product code, its description and a quantity. The quantity
 * is decimal, so it can hold fractional amounts.
 */
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Relatorio.Recebimento.ModelView
{
    public class MV_Endereco_Produtos
    {
        public string Endereco { get; set; }

        public string Produto { get; set; }
        public string Descricao { get; set; }

        public decimal Quantidade { get; set; }
    }
}
