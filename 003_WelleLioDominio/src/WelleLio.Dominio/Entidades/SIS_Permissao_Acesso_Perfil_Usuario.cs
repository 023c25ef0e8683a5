/*
 * Join entity that grants one access permission to one user profile per row.
 */
namespace WelleLio.Dominio.Entidades
{
    public class SIS_Permissao_Acesso_Perfil_Usuario : IEntidade
    {
        public virtual int Id_Permissao_Acesso_Perfil_Usuario { get; set; }
        public virtual SIS_Permissao_Acesso Permissao_Acesso { get; set; }
        public virtual SIS_Perfil_Usuario Perfil_Usuario { get; set; }
    }
}
