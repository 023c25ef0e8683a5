/*
 * Maps DLR_Nota_Fiscal to the ger_nfe table through FluentNHibernate, pairing each property with
 * its column.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Nota_FiscalMap : ClassMap<DLR_Nota_Fiscal>
    {
        public DLR_Nota_FiscalMap()
        {
            // Renaming a property or column requires changing the matching lambda or string here.
            Table("ger_nfe");
            // NF_Lancamento is the single identifier, the same value that invoice items compare
            // through their Nota_Fiscal reference. Properties not listed in this map are not
            // persisted by it.
            Id(x => x.NF_Lancamento,"nf_lanc");

            Map(x => x.Chave_Acesso, "nf_chave_nfeletronica");
            Map(x => x.Data_Emissao, "nf_dtemis");
            Map(x => x.Numero, "nf_nr");
            Map(x => x.Serie, "nf_serie");
            Map(x => x.Tipo, "nf_tiponf");
            Map(x => x.Tipo_Emissao, "nf_tipoemissao_nfeletronica");
            Map(x => x.Data_Cadastro, "nf_dtcad");
            Map(x => x.Hora_Cadastro, "nf_hrcad");
            Map(x => x.Tipo_Documento, "tdoc_cd");
            Map(x => x.Tipo_Estoque, "est_cd");
            Map(x => x.Data_Entrada, "nf_dtent");
        }
    }
}
