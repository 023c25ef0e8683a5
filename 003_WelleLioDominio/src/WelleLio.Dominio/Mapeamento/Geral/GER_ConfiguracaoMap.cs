/*
 * Maps the configuration entity to the "configuracao" table with Fluent NHibernate. Each row holds
 * one branch reference, a set of nonconformity references and a set of plain flag columns. Every
 * mapping in this file leaves nullability unstated, so every column in it may hold null.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_ConfiguracaoMap : ClassMap<GER_Configuracao>
    {
        public GER_ConfiguracaoMap()
        {
            Table("configuracao");
            // No generator is named here, unlike most other maps, so the key is generated by
            // Fluent NHibernate's default convention for the property type.
            Id(x => x.Id_Configuracao, "id_configuracao");
            References(x => x.Filial, "id_filial");
            // Each nonconformity reference is its own foreign key column. There are three for
            // receiving, three for expedition and four for audit, and all of them point at the
            // same referenced entity type.
            References(x => x.Inconformidade_Receb_Falta_Produto_Nota, "id_inconf_rec_falta_produto_nota");
            References(x => x.Inconformidade_Receb_Sobra_Produto_Nota, "id_inconf_rec_sobra_produto_nota");
            References(x => x.Inconformidade_Receb_Produto_Nao_Consta, "id_inconf_rec_produto_nao_consta");
            References(x => x.Inconformidade_Exp_Falta_Produto_Nota, "id_inconf_exp_falta_produto_nota");
            References(x => x.Inconformidade_Exp_Sobra_Produto_Nota, "id_inconf_exp_sobra_produto_nota");
            References(x => x.Inconformidade_Exp_Produto_Nao_Consta, "id_inconf_exp_produto_nao_consta");
            References(x => x.Inconformidade_Audit_Falta_Produto, "id_inconf_audit_falta_produto");
            References(x => x.Inconformidade_Audit_Sobra_Produto, "id_inconf_audit_sobra_produto");
            References(x => x.Inconformidade_Audit_Produto_Nao_Consta, "id_inconf_audit_produto_nao_consta");
            References(x => x.Inconformidade_Audit_Produto_Nao_Pertence_Endereco, "id_inconf_audit_prod_nao_pertence_endereco");
            // Plain column mappings: the column type comes from the property's type, since none is
            // set here.
            Map(x => x.Solicitar_Conferencia_Qtd_Encerrar_Lote, "solicitar_conferencia_qtd_encerrar_lote");
            Map(x => x.Solicitar_Impressao_Etiqueta_Encerrar_Lote, "solicitar_impressao_etiqueta_encerrar_lote");
            Map(x => x.Efetuar_Recebimento_Erp, "efetuar_recebimento_erp");
            Map(x => x.Iniciar_Recebimento_Conferir_Volume, "iniciar_recebimento_conferir_volume");
            Map(x => x.Monitor_Validar_Tipo_Emiss_Nota, "monitor_validar_tipo_emiss_nota");
            Map(x => x.Monitor_Sincr_Tipo_Data_Nota, "monitor_sincr_tipo_data_nota");
            Map(x => x.Monitor_Validar_Chave_Nota, "monitor_validar_chave_nota");
            Map(x => x.Gerar_Alocacao_Encerrar_Lote_Recebimento, "gerar_alocacao_encerrar_lote_recebimento");
        }
    }
}
