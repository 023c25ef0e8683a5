/*
 * Represents a system user linked to one PES_Filial and one SIS_Perfil_Usuario, with name, login,
 * Senha and an Inativo flag, holding data only.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class SIS_Usuario : IEntidade
    {
        public virtual Int32 Id_Usuario { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Perfil_Usuario Perfil_Usuario { get; set; }
        public virtual String Nome { get; set; }
        public virtual String Login { get; set; }
        public virtual String Senha { get; set; }
        public virtual Boolean Inativo { get; set; }
    }
}
