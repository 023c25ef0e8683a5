/*
 * Settings kept per Filial: the entity picks which GER_Inconformidade applies to each discrepancy
 * case in receiving, expedicao and auditing, and holds boolean switches for closing lots,
 * receiving and the monitor. Because each case has its own reference, a missing setting surfaces
 * as a null reference for that case alone.
 */
namespace WelleLio.Dominio.Entidades
{
    public class GER_Configuracao : IEntidade
    {
        public virtual int Id_Configuracao { get; set; }
        public virtual PES_Filial Filial { get; set; }
        /// <summary>
        /// Receiving cases: shortage, surplus, and a product not listed on the nota each point to
        /// their own GER_Inconformidade.
        /// </summary>
        public virtual GER_Inconformidade Inconformidade_Receb_Falta_Produto_Nota { get; set; }
        public virtual GER_Inconformidade Inconformidade_Receb_Sobra_Produto_Nota { get; set; }
        public virtual GER_Inconformidade Inconformidade_Receb_Produto_Nao_Consta { get; set; }

        /// <summary>
        /// Same three cases for expedicao, configured separately from receiving.
        /// </summary>
        public virtual GER_Inconformidade Inconformidade_Exp_Falta_Produto_Nota { get; set; }
        public virtual GER_Inconformidade Inconformidade_Exp_Sobra_Produto_Nota { get; set; }
        public virtual GER_Inconformidade Inconformidade_Exp_Produto_Nao_Consta { get; set; }

        /// <summary>
        /// Auditing adds a fourth case, a product found at an address it does not belong to.
        /// </summary>
        public virtual GER_Inconformidade Inconformidade_Audit_Falta_Produto { get; set; }
        public virtual GER_Inconformidade Inconformidade_Audit_Sobra_Produto { get; set; }
        public virtual GER_Inconformidade Inconformidade_Audit_Produto_Nao_Consta { get; set; }
        public virtual GER_Inconformidade Inconformidade_Audit_Produto_Nao_Pertence_Endereco { get; set; }

        /// <summary>
        /// Switches named for closing a lot: label printing and quantity check.
        /// </summary>
        public virtual bool Solicitar_Impressao_Etiqueta_Encerrar_Lote { get; set; }
        public virtual bool Solicitar_Conferencia_Qtd_Encerrar_Lote { get; set; }

        public virtual bool Efetuar_Recebimento_Erp { get; set; }
        public virtual bool Iniciar_Recebimento_Conferir_Volume { get; set; }
        public virtual bool Monitor_Validar_Tipo_Emiss_Nota { get; set; }
        public virtual bool Monitor_Validar_Chave_Nota { get; set; }

        public virtual bool Gerar_Alocacao_Encerrar_Lote_Recebimento { get; set; }

        /// <summary>
        /// Enum-typed setting whose values come from Enumerados.TipoDataNotaEntrada.
        /// </summary>
        public virtual Enumerados.TipoDataNotaEntrada Monitor_Sincr_Tipo_Data_Nota { get; set; }
    }
}
