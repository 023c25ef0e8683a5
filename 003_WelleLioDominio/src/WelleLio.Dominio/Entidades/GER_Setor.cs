/*
 * A sector with a description and a reference to its responsible user.
 */
namespace WelleLio.Dominio.Entidades
{
    public class GER_Setor : IEntidade
    {
        public virtual int Id_Setor { get; set; }
        public virtual string Descricao { get; set; }
        public virtual SIS_Usuario Usuario_Responsavel { get; set; }
    }
}
