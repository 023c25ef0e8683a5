/*
 * Maps outgoing notes to ger_nfs, keyed by series and number, with seller, issue date and time,
 * and access key as columns.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Nota_Fiscal_SaidaMap : ClassMap<DLR_Nota_Fiscal_Saida>
    {
        public DLR_Nota_Fiscal_SaidaMap()
        {
            Table("ger_nfs");
            // Serie then nr is the order the item and order maps use for nf_serie, nf_nr.
            CompositeId().KeyProperty(x => x.Serie_Nota_Fiscal, "nf_serie")
                .KeyProperty(x => x.NF_Nr, "nf_nr");

            References(x => x.Vendedor, "fun_cad");
            Map(x => x.Data_Emissao, "nf_dtemis");
            Map(x => x.Hora_Emissao, "nf_hremis");
            Map(x => x.Numero_Nota_Fiscal, "nf_nota");
            Map(x => x.Chave_Acesso, "nf_chave_nfeletronica");
            // me_cd and est_cd are stored as raw codes, not linked entities.
            Map(x => x.Codigo_Natureza, "me_cd");
            Map(x => x.Tipo_Estoque, "est_cd");
            Map(x => x.Observacao, "nf_obs");
        }
    }
}
