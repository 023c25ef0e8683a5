/*
 * Maps user profiles to perfil_usuario, with only a generated key and a required name of up to 100
 * characters.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Sistema
{
    public class SIS_Perfil_UsuarioMap : ClassMap<SIS_Perfil_Usuario>
    {
        public SIS_Perfil_UsuarioMap()
        {
            Table("perfil_usuario");
            Id(x => x.Id_Perfil_Usuario, "id_perfil_usuario").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(100).Not.Nullable();
        }
    }
}
