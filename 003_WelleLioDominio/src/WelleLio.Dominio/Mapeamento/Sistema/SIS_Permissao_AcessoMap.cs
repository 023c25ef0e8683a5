/*
 * Maps access permission entries to permissao_acesso; each entry may reference a parent entry
 * through id_permissao_acesso_pai and has a required rotulo, nome, sequencia and detalhe.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Sistema
{
    public class SIS_Permissao_AcessoMap : ClassMap<SIS_Permissao_Acesso>
    {
        public SIS_Permissao_AcessoMap()
        {
            Table("permissao_acesso");
            Id(x => x.Id_Permissao_Acesso, "id_permissao_acesso").Not.Nullable();
            // This reference is left nullable, so an entry may be saved with no parent.
            References(x => x.Permissao_Acesso_Pai, "id_permissao_acesso_pai");
            Map(x => x.Rotulo, "rotulo").Length(70).Not.Nullable();
            Map(x => x.Nome, "nome").Length(70).Not.Nullable();
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            Map(x => x.Detalhe, "detalhe").Not.Nullable();
        }
    }
}
