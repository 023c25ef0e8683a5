/*
 * Maps key/value parameters to the "parametro" table. Each row is keyed by its text key and
 * belongs to a required parameter group.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_ParametroMap : ClassMap<GER_Parametro>
    {
        public GER_ParametroMap()
        {
            Table("parametro");

            // Assigned: the code must set Chave before saving, because NHibernate generates no key
            // here.
            Id(x => x.Chave, "chave").GeneratedBy.Assigned();

            References(x => x.Parametro_Grupo, "id_parametro_grupo").Not.Nullable();

            Map(x => x.Descricao, "descricao").Length(255);

            Map(x => x.Valor, "valor").Length(255);

            Map(x => x.Tipo_Parametro, "tipo_parametro");
        }
    }
}
