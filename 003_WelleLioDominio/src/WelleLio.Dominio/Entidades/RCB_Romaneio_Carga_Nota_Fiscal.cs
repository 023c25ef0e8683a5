/*
 * Join entity linking one load manifest to one fiscal note per row.
 */
namespace WelleLio.Dominio.Entidades
{
    public class RCB_Romaneio_Carga_Nota_Fiscal : IEntidade
    {
        public virtual int Id_Romaneio_Carga_Nota_Fiscal { get; set; }
        public virtual RCB_Romaneio_Carga Romaneio_Carga { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

    }
}
