/*
 * Maps label parameters to "etiqueta_parametro". Each row belongs to one label through
 * id_etiqueta, and the label's inverse collection reads that same column.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Etiqueta_ParametroMap : ClassMap<GER_Etiqueta_Parametro>
    {
        public GER_Etiqueta_ParametroMap()
        {
            Table("etiqueta_parametro");

            Id(x => x.Id_Etiqueta_Parametro, "id_etiqueta_parametro").GeneratedBy.Native();

            // This reference writes id_etiqueta, because the label side is inverse, so it must be
            // set before the parameter is saved.
            References(x => x.Etiqueta, "id_etiqueta").Not.Nullable();

            Map(x => x.Sequencia, "sequencia").Not.Nullable();

            Map(x => x.Label, "label");

            Map(x => x.Tipo_Parametro, "tipo_parametro").Not.Nullable();
        }
    }
}
