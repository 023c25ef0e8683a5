/*
 * Grants permissions to profiles: each row of permissao_acesso_perfil_usuario pairs one access
 * permission with one user profile, both required, which forms a many-to-many link between the two
 * tables.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Sistema
{
    public class SIS_Permissao_Acesso_Perfil_UsuarioMap : ClassMap<SIS_Permissao_Acesso_Perfil_Usuario>
    {
        public SIS_Permissao_Acesso_Perfil_UsuarioMap()
        {
            Table("permissao_acesso_perfil_usuario");
            Id(x => x.Id_Permissao_Acesso_Perfil_Usuario, "id_permissao_acesso_perfil_usuario").GeneratedBy.Native();
            References(x => x.Permissao_Acesso, "id_permissao_acesso").Not.Nullable();
            References(x => x.Perfil_Usuario, "id_perfil_usuario").Not.Nullable();
        }
    }
}
