/*
 * Maps the link between an allocation and a general nonconformity to the alocacao_inconformidade
 * table with FluentNHibernate. The link has a database-generated key and an optional note.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class ALC_Alocacao_InconformidadeMap : ClassMap<ALC_Alocacao_Inconformidade>
    {

        public ALC_Alocacao_InconformidadeMap()
        {
            Table("alocacao_inconformidade");
            Id(x => x.Id_Alocacao_Inconformidade, "id_alocacao_inconformidade").GeneratedBy.Native();
            Map(x => x.Observacao, "observacao").Length(300);
            // Both references are many-to-one foreign keys that are not nullable, so each link row
            // needs both parents.
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();
            References(x => x.Alocacao, "id_alocacao").Not.Nullable();
        }

    }
}
