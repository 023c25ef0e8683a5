/*
 * Report row that pairs an address code with a whole-number quantity; both are plain settable
 * properties.
 */
using WelleLio.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Relatorio.Alocacao.ModelView
{
    public class MV_Endereco_Alocado
    {
        public string CodigoEndereco { get; set; }

        public int Quantidade { get; set; }
    }
}
