/*
 * Maps parameter groups to "parametro_grupo", with an application-assigned key and an optional
 * parent group.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Parametro_GrupoMap : ClassMap<GER_Parametro_Grupo>
    {
        public GER_Parametro_GrupoMap()
        {
            Table("parametro_grupo");

            Id(x => x.Id_Parametro_Grupo, "id_parametro_grupo").GeneratedBy.Assigned();

            // Self-reference to the same table; when it is null the group has no parent, which
            // lets groups nest as a tree.
            References(x => x.Parametro_Grupo_Pai, "id_parametro_grupo_pai");

            Map(x => x.Descricao, "descricao").Length(255);
        }
    }
}
