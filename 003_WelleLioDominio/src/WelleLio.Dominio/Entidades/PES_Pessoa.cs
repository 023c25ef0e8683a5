/*
 * Holds one person record: CPF and CNPJ strings, a Tipo_Pessoa value, address and contact fields,
 * and separate client and supplier flags that may both be true. It has no behavior. It implements
 * the empty IEntidade marker, so IRepositorio<T> can store it.
 */
using System;
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Dominio.Entidades
{
    public class PES_Pessoa : IEntidade
    {
        /// <summary>
        /// Every property is virtual so NHibernate, which the repository uses, can subclass the
        /// entity for proxies.
        /// </summary>
        public virtual Int32 Id_Pessoa { get; set; }
        public virtual String CPF { get; set; }
        public virtual String CNPJ { get; set; }
        public virtual TipoPessoa Tipo_Pessoa { get; set; }
        public virtual String Nome { get; set; }
        public virtual String Endereco { get; set; }
        public virtual String Numero { get; set; }
        public virtual String Bairro { get; set; }
        public virtual String Cidade { get; set; }
        public virtual String Sigla_Uf { get; set; }
        public virtual String Email { get; set; }
        public virtual String Telefone { get; set; }
        public virtual String Celular { get; set; }
        public virtual Boolean Flag_Cliente { get; set; }
        public virtual Boolean Flag_Fornecedor { get; set; }
        public virtual String Codigo_Integracao { get; set; }
    }
}
