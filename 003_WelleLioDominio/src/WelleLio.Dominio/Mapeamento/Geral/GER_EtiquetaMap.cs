/*
 * Maps the label entity to the "etiqueta" table and owns a collection of label parameters.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_EtiquetaMap : ClassMap<GER_Etiqueta>
    {
        public GER_EtiquetaMap()
        {
            Table("etiqueta");

            Id(x => x.Id_Etiqueta, "id_etiqueta").GeneratedBy.Native();

            // Length(200) caps the column when the schema is generated from this map.
            Map(x => x.Descricao, "descricao").Not.Nullable().Length(200);

            Map(x => x.Tipo_Etiqueta, "tipo_etiqueta").Not.Nullable();

            Map(x => x.Codigo_Fonte, "codigo_fonte");

            Map(x => x.Modelo_Etiqueta, "modelo_etiqueta");

            // Inverse hands control of the foreign key to the parameter's own Etiqueta reference.
            // Cascade AllDeleteOrphan saves and deletes parameters together with the label, and
            // deletes a parameter once it is removed from the collection.
            HasMany(x => x.Parametros)
                .KeyColumn("id_etiqueta").Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
