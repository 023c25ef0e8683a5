/*
 * Maps branches to the filial table with FluentNHibernate, with a database-native key and a
 * required company reference. Only the CNPJ and corporate name columns are required; every other
 * column accepts null. The mapping keeps one last-import timestamp per imported data kind:
 * products, stock, invoices, orders, service orders and outgoing invoices. The last three columns
 * are mapped by property and column name only, so their stored form follows the property types.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class PES_FilialMap : ClassMap<PES_Filial>
    {
        public PES_FilialMap()
        {
            Table("filial");
            Id(x => x.Id_Filial, "id_filial").GeneratedBy.Native();
            References(x => x.Empresa, "id_empresa").Not.Nullable();
            // The CNPJ is held in at most 14 characters and is required.
            Map(x => x.Cnpj, "cnpj").Length(14).Not.Nullable();
            Map(x => x.Razao_Social, "razao_social").Length(200).Not.Nullable();
            Map(x => x.Nome_Fantasia, "nome_fantasia").Length(200);
            Map(x => x.Endereco, "endereco").Length(100);
            Map(x => x.Numero, "numero").Length(100);
            Map(x => x.Bairro, "bairro").Length(100);
            Map(x => x.Nome_Cidade, "nome_cidade").Length(200);
            // The state abbreviation has room for only two characters.
            Map(x => x.SiglaUf, "sigla_uf").Length(2);
            Map(x => x.Telefone, "telefone").Length(20);
            Map(x => x.Codigo_Integracao, "codigo_integracao").Length(100);
            Map(x => x.Nome_Conexao, "nome_conexao").Length(100);
            // These timestamps have no Not.Nullable, so a branch can exist before any import has
            // run.
            Map(x => x.Data_Hora_Ultima_Importacao_Produto, "data_hora_ultima_importacao_produto");
            Map(x => x.Data_Hora_Ultima_Importacao_Estoque, "data_hora_ultima_importacao_estoque");
            Map(x => x.Data_Hora_Ultima_Importacao_Nota_Fiscal, "data_hora_ultima_importacao_nota_fiscal");
            Map(x => x.Data_Hora_Ultima_Importacao_Pedido, "data_hora_ultima_importacao_pedido");
            Map(x => x.Data_Hora_Ultima_Importacao_Ordem_Servico, "data_hora_ultima_importacao_ordem_servico");
            Map(x => x.Data_Hora_Ultima_Importacao_Nota_Saida, "data_hora_ultima_importacao_nota_saida");
            Map(x => x.Status, "status");            
            Map(x => x.Layout_Concessionaria, "layout_concessionaria");
            Map(x => x.Integracao_Erp, "integracao_erp");
        }

    }
}
