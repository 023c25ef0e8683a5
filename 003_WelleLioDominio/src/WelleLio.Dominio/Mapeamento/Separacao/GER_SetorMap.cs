/*
 * Maps sectors to the "setor" table, with a generated key, a description and a required
 * responsible user.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class GER_SetorMap : ClassMap<GER_Setor>
    {
        public GER_SetorMap()
        {
            Table("setor");

            Id(x => x.Id_Setor, "id_setor").GeneratedBy.Native();

            Map(x => x.Descricao, "descricao");

            References(x => x.Usuario_Responsavel, "id_usuario_responsavel").Not.Nullable();
        }
    }
}
