/*
 * Stock location record keyed by its Local code, mapped to ead_pdloc.
 */
namespace Selnelin.Dominio.Entidades
{
    public class DLR_Local_Estoque
    {
        public virtual string Local { get; set; }
        public virtual string Descricao { get; set; }
    }
}
