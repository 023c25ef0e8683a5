/*
 * Stores extra codes for a product in produto_codigo, one row per code, so a product can hold
 * several codes that each point back through id_produto.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_CodigoMap : ClassMap<LGT_Produto_Codigo>
    {
        public LGT_Produto_CodigoMap()
        {
            Table("produto_codigo");
            Id(x => x.Id_Produto_Codigo, "id_produto_codigo").GeneratedBy.Native();
            References(x => x.Produto, "id_produto").Not.Nullable();
            Map(x => x.Codigo, "codigo").Length(100).Not.Nullable();
        }
    }
}
