/*
 * Company entity with a name and an integration code. Branches point to it.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class PES_Empresa : IEntidade
    {
        public virtual Int32 Id_Empresa { get; set; }
        public virtual String Nome { get; set; }
        public virtual String Codigo_Integracao { get; set; }
    }
}
