/*
 * Maps nonconformity records to the inconformidade table with FluentNHibernate. The description
 * (at most 200 characters) and the type are required; the integration code is optional.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class GER_InconformidadeMap : ClassMap<GER_Inconformidade>
    {
        public GER_InconformidadeMap()
        {
            Table("inconformidade");
            Id(x => x.Id_Inconformidade, "id_inconformidade").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(200).Not.Nullable();
            Map(x => x.Codigo_Integracao, "codigo_integracao").Length(100);
            Map(x => x.Tipo, "tipo").Not.Nullable();
        }
    }
}
