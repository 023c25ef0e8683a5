/*
 * One product and quantity collected during an expedicao; the map stores Quantidade with 15
 * digits, 3 of them decimal.
 */
namespace WelleLio.Dominio.Entidades
{
    public class EXP_Expedicao_Coleta : IEntidade
    {
        public virtual int Id_Expedicao_Coleta { get; set; }
        public virtual EXP_Expedicao Expedicao { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Quantidade { get; set; }
    }
}
