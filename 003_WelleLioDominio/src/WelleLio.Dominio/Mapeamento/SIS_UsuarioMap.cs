/*
 * Maps system users to usuario; each user must belong to a filial and a perfil, and the
 * permissions of that perfil are paired in permissao_acesso_perfil_usuario.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class SIS_UsuarioMap : ClassMap<SIS_Usuario>
    {
        public SIS_UsuarioMap()
        {
            Table("usuario");
            Id(x => x.Id_Usuario, "id_usuario").GeneratedBy.Native();
            // Both references are required, so a user cannot be saved without a filial and a
            // perfil.
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Perfil_Usuario, "id_perfil_usuario").Not.Nullable();
            Map(x => x.Nome, "nome").Length(100);
            Map(x => x.Login, "login").Length(50);
            Map(x => x.Senha, "senha").Length(50);
            Map(x => x.Inativo, "inativo").Length(50);
        }
    }
}
