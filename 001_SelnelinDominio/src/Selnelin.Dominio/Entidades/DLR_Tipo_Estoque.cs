/*
 * Stock type record whose two-character Codigo is the est_cd key of tab_est.
 */
namespace Selnelin.Dominio.Entidades
{
    public class DLR_Tipo_Estoque
    {
        public virtual string Codigo { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Tipo_Estoque { get; set; }
    }
}
