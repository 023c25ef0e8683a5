/*
 * One collected product entry inside a receiving lot, storing the product and a decimal quantity.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class RCB_Recebimento_Coleta : IEntidade
    {
        public virtual int Id_Recebimento_Coleta { get; set; }
        public virtual RCB_Recebimento_Lote Recebimento_Lote { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual Decimal Quantidade { get; set; }
    }
}
