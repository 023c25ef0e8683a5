/*
 * Maps stock addresses to the endereco_estoque table with FluentNHibernate. Each address belongs
 * to a required branch and needs a code and a description. The point and the audit period may be
 * null.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class LGT_Endereco_EstoqueMap : ClassMap<LGT_Endereco_Estoque>
    {
        public LGT_Endereco_EstoqueMap()
        {
            Table("endereco_estoque");
            Id(x => x.Id_Endereco_Estoque, "id_endereco_estoque").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Codigo, "codigo").Length(100).Not.Nullable();
            Map(x => x.Descricao, "descricao").Length(200).Not.Nullable();
            Map(x => x.Point, "point");
            // Nullable() marks the column as optional, which is also the default for Map.
            Map(x => x.Periodo_Auditoria, "periodo_auditoria").Nullable();

        }
    }
}
