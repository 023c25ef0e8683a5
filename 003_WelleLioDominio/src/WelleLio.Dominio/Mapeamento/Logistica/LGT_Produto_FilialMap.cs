/*
 * Joins a product to a filial in produto_filial, with both references required, and keeps an
 * optional integration code of up to 100 characters for each pairing.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_FilialMap : ClassMap<LGT_Produto_Filial>
    {
        public LGT_Produto_FilialMap()
        {
            Table("produto_filial");
            Id(x => x.Id_Produto_Filial, "id_produto_filial").GeneratedBy.Native();
            References(x => x.Produto, "id_produto").Not.Nullable();
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Codigo_Integracao, "codigo_integracao").Length(100);
        }
    }
}
