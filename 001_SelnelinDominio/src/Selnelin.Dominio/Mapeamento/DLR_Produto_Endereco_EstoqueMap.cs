/*
 * Maps per-product stock to ger_pde, keyed by product (pd_cd) and stock type (est_cd), so each
 * product has one row per stock type.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Produto_Endereco_EstoqueMap : ClassMap<DLR_Produto_Endereco_Estoque>
    {
        public DLR_Produto_Endereco_EstoqueMap()
        {
            Table("ger_pde");
            CompositeId()
                .KeyReference(x => x.Produto, new[] { "pd_cd" })
                .KeyReference(x => x.Tipo_Estoque, new[] { "est_cd" });

            // Location is free text of at most 15 characters in pd_local, not a reference to
            // DLR_Local_Estoque.
            Map(x => x.Local, "pd_local").Length(15).Not.Nullable();
            Map(x => x.Quantidade, "pd_qt").Not.Nullable();
            Map(x => x.Quantidade_Bloqueada, "pd_qtbloq").Not.Nullable();
            Map(x => x.Data_Ultima_Entrada, "pd_ultent");
            Map(x => x.Data_Ultima_Saida, "pd_ultsai");
        }
    }
}
