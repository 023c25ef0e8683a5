/*
 * Declares the enumerations for states, kinds and options in the domain, nested in one class. Most
 * are backed by short and number their members from 1; a few start at 0. Description attributes
 * give the display text that EnumHelper reads, and members without one are shown by their
 * identifier. Because those helpers pass every value through Int16, new members must stay in the
 * short range. Two members sharing a value would make RetornaListaDosValoresDoEnumerado throw.
 */
using System.ComponentModel;

namespace WelleLio.Dominio
{
    /// <summary>
    /// DECLARAÇÃO DE TODOS OS ENUMERADORES USADOS NO SISTEMA
    /// </summary>
    public class Enumerados
    {

        /// <summary>
        /// Has no descriptions, so the helpers show the identifiers exactly as written.
        /// </summary>
        public enum IntegracaoERP : short
        {
            SelneLin = 1,
            QUAVOVEX = 2
        }

        /// <summary>
        /// Every member carries a description, so "Em conferência" is shown for EmConferencia.
        /// </summary>
        public enum SituacaoRomaneioCarga : short
        {
            [Description("Aberto")]
            Aberto = 1,
            [Description("Em conferência")]
            EmConferencia = 2,
            [Description("Conferido")]
            Conferido = 3,
            [Description("Cancelado")]
            Cancelado = 4

        }

        /// <summary>
        /// Has no descriptions, so Andamento and Concluida are shown without accents or spaces.
        /// </summary>
        public enum SituacaoAcaoInconformidadeGeral : short
        {
            Aberto = 1,
            Andamento = 2,
            Concluida = 3,
            Cancelada = 4
        }

        /// <summary>
        /// Only Emissao has a description; Cadastro and Entrada are shown by name.
        /// </summary>
        public enum TipoDataNotaEntrada:short
        {
            Cadastro = 1,
            [Description("Emissão")]
            Emissao = 2,
            Entrada = 3
        }

        /// <summary>
        /// Inativa is 0, which is default(SituacaoFilial), so a value that was never set reads as
        /// Inativa.
        /// </summary>
        public enum SituacaoFilial:short
        {
            Inativa = 0,
            Ativa = 1
        }

        /// <summary>
        /// Same numbers as TipoInconformidade, but Alocacao is shown here with its accented
        /// description.
        /// </summary>
        public enum TipoInconformidadeGeral : short
        {
            Recebimento = 1,
            Expedicao = 2,
            [Description("Alocação")]
            Alocacao = 3,
            Romaneio = 4,
            Auditoria = 5
        }
        /// <summary>
        /// Only Concluida has a description.
        /// </summary>
        public enum SituacaoInconformidadeGeral : short
        {
            Aberto = 1,
            Andamento = 2,
            [Description("Concluída")]
            Concluida = 3
        }

        /// <summary>
        /// Entrada is 0 and therefore the default value.
        /// </summary>
        public enum TipoNota : short
        {
            Entrada = 0,
            Saida = 1
        }

        /// <summary>
        /// The numbers rise with urgency, from 1 for Normal to 3 for Urgente.
        /// </summary>
        public enum PrioridadeVolume : short
        {
            [Description("Normal")]
            Normal = 1,
            [Description("Média")]
            Media = 2,
            [Description("Urgente")]
            Urgente = 3
        }

        /// <summary>
        /// Has no descriptions, so Expedicao and Alocacao appear without accents.
        /// </summary>
        public enum TipoInconformidade : short
        {
            Recebimento = 1,
            Expedicao = 2,
            Alocacao = 3,
            Romaneio = 4,
            Auditoria = 5
        }

        public enum TipoEnderecoEstoque : short
        {
            Principal = 1,
            Reserva = 2,
            Inativo = 3
        }

        /// <summary>
        /// Has no descriptions; the helpers show PessoaFisica and PessoaJurica as written.
        /// </summary>
        public enum TipoPessoa : short
        {
            PessoaFisica = 1,
            PessoaJurica = 2
        }

        public enum SituacaoLeituraAvulsa : short
        {
            Aberta = 1,
            Encerrada = 2
        }

        /// <summary>
        /// EmAlocacao is 4, so it sorts after Cancelada in GerarDataTableEnum even though it means
        /// an earlier stage.
        /// </summary>
        public enum SituacaoAlocacao : short 
        {
            Aberta = 1,
            [Description("Concluída")]
            Concluida = 2,
            Cancelada = 3,
            [Description("Em alocação")]
            EmAlocacao = 4
        }

        /// <summary>
        /// Starts at 0, so NaoIniciada is the default value. Has no descriptions.
        /// </summary>
        public enum SituacaoAlocacaoConferenciaRecebimento : short 
        {
            NaoIniciada = 0,
            EmAlocacao = 1,
            AlocacaoConcluida = 2,
            AlocadoPorLote = 3
        }

        public enum SituacaoRecebimento : short
        {
            Aberto = 1,
            [Description("Concluído")]
            Concluido = 2,
            Cancelado = 3,
            Alocado = 4
        }

        /// <summary>
        /// EmCadastramento is 4, so it sorts after Encerrada by value.
        /// </summary>
        public enum SituacaoAuditoria : short
        {
            Aberta = 1,
            [Description("Em Auditoria")]
            EmAuditoria = 2,
            Encerrada = 3,
            [Description("Em Cadastramento")]
            EmCadastramento = 4,
            Cancelada = 5
        }

        public enum SituacaoSeparacao : short
        {
            Aberta = 1,
            Concluida = 2,
            Cancelada = 3
        }

        public enum SituacaoSeparacaoPedido : short
        {
            [Description("A Separar")]
            ASeparar = 1,
            [Description("Em Separação")]
            EmSeparacao = 2,
            [Description("Concluída")]
            Concluida = 3
        }

        /// <summary>
        /// Declares no base type, so it is backed by int and starts at 0. Its values are small, so
        /// the Int16 conversion in EnumHelper still succeeds.
        /// </summary>
        public enum SituacaoSeparacaoExpedicao
        {
            [Description("A Conferir")]
            AConferir = 0,
            [Description("Em Conferência")]
            EmConferencia = 1,
            [Description("Concluída")]
            Concluida = 2
        }


        /// <summary>
        /// Numbered 1 to 27 with no descriptions, so the helpers show the two-letter identifiers.
        /// MS is 27, so it sorts after TO rather than in alphabetical order.
        /// </summary>
        public enum UF : short
        {
            AC = 1, 
            AL = 2,
            AM = 3,
            AP = 4,
            BA = 5,
            CE = 6,
            DF = 7,
            ES = 8,
            GO = 9,
            MA = 10,
            MG = 11,
            MT = 12,
            PA = 13,
            PB = 14,
            PE = 15,
            PI = 16,
            PR = 17,
            RJ = 18,
            RN = 19,
            RO = 20,
            RR = 21,
            RS = 22,
            SC = 23,
            SE = 24,
            SP = 25,
            TO = 26,
            MS = 27
        }

        public enum TipoEtiqueta : short
        {
            Produto = 1,
            [Description("Endereço de estoque")]
            EnderecoEstoque = 2
        }

        public enum ModeloEtiqueta : short
        {
            [Description("Adesiva")]
            Adesiva = 1,
            [Description("A4")]
            A4 = 2
        }

        /// <summary>
        /// Each description matches its member name, except value 7, whose description adds a space
        /// before the digit.
        /// </summary>
        public enum LayoutConcessionaria : short
        {
            [Description("Fiat")]
            Fiat = 1,
            [Description("Jalberex")]
            Jalberex = 2,
            [Description("Nissan")]
            Nissan = 3,
            [Description("Ford")]
            Ford = 4,
            [Description("Honda")]
            Honda = 5,
            [Description("Audi")]
            Audi = 6,
            [Description("Fiat 2")]
            Fiat2 = 7
        }
        
        public enum TipoParametroEtiqueta : short
        {
            [Description("Código produto")]
            CodigoProduto = 1,
            [Description("Referencia produto")]
            ReferenciaProduto = 2,
            [Description("Descrição produto")]
            DescricaoProduto = 3,
            [Description("Código endereço estoque")]
            CodigoEnderecoEstoque = 4,
            [Description("Data e hora atual")]
            DataHora = 5
        }

        /// <summary>
        /// Has no descriptions, so the helpers show the identifiers such as TipoString.
        /// </summary>
        public enum TipoParametro : short
        {
            TipoString = 1,
            TipoDecimal = 2,
            TipoShort = 3,
            TipoInt = 4,
            TipoBool = 5
        }

    }
}
