/*
 * One parameter of a GER_Etiqueta, with a short Sequencia for its position, a Tipo_Parametro and
 * its Label text.
 */
namespace WelleLio.Dominio.Entidades
{
    public class GER_Etiqueta_Parametro : IEntidade
    {
        public virtual int Id_Etiqueta_Parametro { get; set; }
        public virtual GER_Etiqueta Etiqueta { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual Enumerados.TipoParametroEtiqueta Tipo_Parametro { get; set; }
        public virtual string Label { get; set; }
    }
}
