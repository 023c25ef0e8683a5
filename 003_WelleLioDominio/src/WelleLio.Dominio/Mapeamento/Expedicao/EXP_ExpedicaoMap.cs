/*
 * Maps the expedition record to the "expedicao" table with Fluent NHibernate: a database-generated
 * key, required links to a separation and a user, and a required conference date.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Expedicao
{
    public class EXP_ExpedicaoMap : ClassMap<EXP_Expedicao>
    {
        public EXP_ExpedicaoMap()
        {
            Table("expedicao");

            Id(x => x.Id_Expedicao, "id_expedicao").GeneratedBy.Native();

            // Many-to-one link, stored as a foreign key in id_separacao; Not.Nullable makes the
            // schema and NHibernate reject a save that has no separation.
            References(x => x.Separacao, "id_separacao").Not.Nullable();

            References(x => x.Usuario, "id_usuario").Not.Nullable();

            Map(x => x.Data_Conferencia, "data_conferencia").Not.Nullable();
        }
    }
}
