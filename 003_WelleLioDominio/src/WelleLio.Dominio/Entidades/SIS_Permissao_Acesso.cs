/*
 * Access permission entry keyed by a string rather than a number, with a label, a name, a detail
 * and a short sequence.
 */
using static WelleLio.Dominio.Enumerados;

namespace WelleLio.Dominio.Entidades
{
    public class SIS_Permissao_Acesso : IEntidade
    {
        public virtual string Id_Permissao_Acesso { get; set; }
        public virtual string Rotulo { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Detalhe { get; set; }
        /// <summary>
        /// Points to another permission of the same type, so entries can form a parent-child
        /// hierarchy.
        /// </summary>
        public virtual SIS_Permissao_Acesso Permissao_Acesso_Pai { get; set; }
        public virtual short Sequencia { get; set; }
    }
}
