/*
 * Maps products to ger_pd keyed by pd_cd, with description, unit, reference, detail text and
 * registration and change dates.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_ProdutoMap : ClassMap<DLR_Produto>
    {
        public DLR_ProdutoMap()
        {
            Table("ger_pd");
            Id(x => x.Codigo_Produto, "pd_cd");
            Map(x => x.Descricao, "pd_ds");
            Map(x => x.Unidade_Medida, "pd_unid");
            // Both dates map to nullable DateTime properties, so empty columns load as null.
            Map(x => x.Data_Cadastro, "pd_dtcad");
            Map(x => x.Data_Alteracao, "pd_dtalt");
            Map(x => x.Referencia, "pd_referencia");
            Map(x => x.Descricao_Detalhe, "pd_dsdetalhe");
        }
    }
}
