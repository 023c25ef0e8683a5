/*
 * Maps invoices to the nota_fiscal table with FluentNHibernate, with a database-native key. The
 * branch, access key and number are required. The supplier and receipt references can be left
 * null.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class FIS_Nota_FiscalMap : ClassMap<FIS_Nota_Fiscal>
    {

        public FIS_Nota_FiscalMap()
        {
            Table("nota_fiscal");
            Id(x => x.Id_Nota_Fiscal, "id_nota_fiscal").GeneratedBy.Native();
            References(x => x.Pessoa_Fornecedor, "id_pessoa_fornecedor");
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Recebimento,"id_recebimento");
            // The access key is required and capped at 44 characters; string columns without
            // Length fall back to NHibernate's default length.
            Map(x => x.Chave_Acesso, "chave_acesso").Length(44).Not.Nullable();
            Map(x => x.Serie, "serie").Length(3);
            Map(x => x.Numero, "numero").Not.Nullable();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao");
            Map(x => x.Codigo_Integracao, "codigo_integracao");
            Map(x => x.Data_Hora_Cadastro_ERP, "data_hora_cadastro_erp");
            Map(x => x.Data_Hora_Entrada, "data_hora_entrada");
        }
    }
}
