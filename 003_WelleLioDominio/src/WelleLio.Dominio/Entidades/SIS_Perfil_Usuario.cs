/*
 * A user profile with a numeric key and only a name.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SIS_Perfil_Usuario : IEntidade
    {
        public virtual Int32 Id_Perfil_Usuario { get; set; }
        public virtual String Nome { get; set; }
    }
}
