/*
 * Maps products to the produto table as standalone rows with no foreign keys; several other maps
 * in this document point at it through id_produto.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class LGT_ProdutoMap : ClassMap<LGT_Produto>
    {
        public LGT_ProdutoMap()
        {
            Table("produto");
            Id(x => x.Id_Produto, "id_produto").GeneratedBy.Native();
            // Only descricao is required here; the other text columns may hold null.
            Map(x => x.Descricao, "descricao").Length(200).Not.Nullable();
            Map(x => x.Referencia, "referencia").Length(100);
            Map(x => x.Unidade_Medida, "unidade_medida").Length(20);
            Map(x => x.Observacoes, "observacoes").Length(300);
        }
    }
}
