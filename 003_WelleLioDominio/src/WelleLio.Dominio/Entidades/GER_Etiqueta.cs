/*
 * Label template holding its Codigo_Fonte text, Tipo_Etiqueta, Modelo_Etiqueta and a list of
 * GER_Etiqueta_Parametro entries.
 */
using System.Collections.Generic;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Etiqueta : IEntidade
    {
        public GER_Etiqueta()
        {
            // Parametros starts as an empty list, so callers can add parameters to a new label
            // without a null check.
            Parametros = new List<GER_Etiqueta_Parametro>();
        }

        public virtual int Id_Etiqueta { get; set; }
        public virtual string Descricao { get; set; }
        public virtual Enumerados.TipoEtiqueta Tipo_Etiqueta { get; set; }
        public virtual string Codigo_Fonte { get; set; }
        public virtual IList<GER_Etiqueta_Parametro> Parametros { get; set; }
        public virtual Enumerados.ModeloEtiqueta Modelo_Etiqueta { get; set; }
    }
}
