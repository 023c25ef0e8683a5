/*
 * Maps companies to the empresa table with FluentNHibernate. The name is required and capped at
 * 200 characters; the integration code is optional.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class PES_EmpresaMap : ClassMap<PES_Empresa>
    {
        public PES_EmpresaMap()
        {
            Table("empresa");
            Id(x => x.Id_Empresa, "id_empresa").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Not.Nullable().Length(200);
            Map(x => x.Codigo_Integracao, "codigo_integracao").Length(100);
        }

    }
}
