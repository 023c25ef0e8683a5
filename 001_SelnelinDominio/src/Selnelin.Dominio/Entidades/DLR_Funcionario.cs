/*
 * Employee record of code and name, loaded through DLR_FuncionarioMap from tab_fun.
 */
namespace Selnelin.Dominio.Entidades
{
    public class DLR_Funcionario
    {
        public virtual string Codigo{ get; set; }
        public virtual string Nome { get; set; }
    }
}
