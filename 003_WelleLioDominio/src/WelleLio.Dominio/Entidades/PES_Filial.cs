/*
 * Branch entity of a company, holding registration and address data, an integration code, a
 * connection name and per-kind last import times. It also holds an enum status, a concessionaire
 * layout and an ERP integration choice. Notes, stock addresses, product links, receivings, load
 * manifests, orders and separations each reference a branch.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class PES_Filial : IEntidade
    {
        public virtual Int32 Id_Filial { get; set; }
        public virtual PES_Empresa Empresa { get; set; }
        public virtual String Cnpj { get; set; }
        public virtual String Razao_Social { get; set; }
        public virtual String Nome_Fantasia { get; set; }
        public virtual String Endereco { get; set; }
        /// <summary>
        /// The street number is stored as Int32, so only numeric values fit here.
        /// </summary>
        public virtual Int32 Numero { get; set; }
        public virtual String Bairro { get; set; }
        public virtual String Nome_Cidade { get; set; }
        public virtual String SiglaUf { get; set; }
        public virtual String Telefone { get; set; }
        public virtual String Codigo_Integracao { get; set; }
        public virtual String Nome_Conexao { get; set; }
        /// <summary>
        /// There is one nullable timestamp for each imported kind: products, stock, notes, orders,
        /// service orders and outgoing notes. Each stays null until it is set.
        /// </summary>
        public virtual DateTime? Data_Hora_Ultima_Importacao_Produto { get; set; }
        public virtual DateTime? Data_Hora_Ultima_Importacao_Estoque { get; set; }
        public virtual DateTime? Data_Hora_Ultima_Importacao_Nota_Fiscal { get; set; }
        public virtual DateTime? Data_Hora_Ultima_Importacao_Pedido { get; set; }
        public virtual DateTime? Data_Hora_Ultima_Importacao_Ordem_Servico { get; set; }
        public virtual DateTime? Data_Hora_Ultima_Importacao_Nota_Saida { get; set; }
        /// <summary>
        /// Status, layout and ERP integration are typed by enums from Enumerados, which the static
        /// using imports.
        /// </summary>
        public virtual SituacaoFilial Status { get; set; }
        public virtual LayoutConcessionaria Layout_Concessionaria { get; set; }
        public virtual IntegracaoERP Integracao_Erp { get; set; }
    }
}
