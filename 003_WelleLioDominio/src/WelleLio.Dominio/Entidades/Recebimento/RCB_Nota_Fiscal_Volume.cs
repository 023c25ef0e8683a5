/*
 * A volume string for a fiscal note, with a priority and a note. It has the same fields as the
 * manifest volume except the checked flag and the sequence.
 */
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Dominio.Entidades.Recebimento
{
    public class RCB_Nota_Fiscal_Volume : IEntidade
    {
        public virtual int Id_Nota_Fiscal_Volume { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual string Volume { get; set; }
        public virtual PrioridadeVolume Prioridade { get; set; }
        public virtual string Observacao { get; set; }
    }
}
