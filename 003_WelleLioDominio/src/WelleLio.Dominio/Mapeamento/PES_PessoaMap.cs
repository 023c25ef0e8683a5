/*
 * Maps people to the pessoa table with CPF or CNPJ, name, address and contact columns, and keeps
 * the client and supplier flags on the same row.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class PES_PessoaMap : ClassMap<PES_Pessoa>
    {
        public PES_PessoaMap()
        {
            Table("pessoa");
            // No column name is given here, so the key column takes the property name Id_Pessoa
            // rather than a lowercase name like the other columns.
            Id(x => x.Id_Pessoa).GeneratedBy.Native();
            // Lengths 11 and 14 fit only the digits of each number; a punctuated CPF such as
            // 123.456.789-01 takes 14 characters.
            Map(x => x.CPF, "cpf").Length(11);
            Map(x => x.CNPJ, "cnpj").Length(14);
            Map(x => x.Tipo_Pessoa, "tipo_pessoa").Not.Nullable();
            Map(x => x.Nome, "nome").Length(200).Not.Nullable();
            Map(x => x.Endereco, "endereco").Length(100);
            Map(x => x.Numero, "numero").Length(50);
            Map(x => x.Bairro, "bairro").Length(100);
            Map(x => x.Cidade, "cidade").Length(200);
            Map(x => x.Sigla_Uf, "sigla_uf").Length(2);
            Map(x => x.Email, "email").Length(100);
            Map(x => x.Telefone, "telefone").Length(20);
            Map(x => x.Celular, "celular").Length(20);
            Map(x => x.Flag_Cliente, "flag_cliente");
            Map(x => x.Flag_Fornecedor, "flag_fornecedor");
			Map(x => x.Codigo_Integracao, "codigo_integracao");
		}
    }
}
