/*
 * Report row that pairs an address code with a whole-number quantity for separation.
 */
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Relatorio.Separacao.ModelView
{
    public class MV_Endereco_Separado
    {
        public string CodigoEndereco { get; set; }

        public int Quantidade { get; set; }
    }
}
