/*
 * Parameter group keyed by a string id; the Parametro_Grupo_Pai self-reference lets groups form a
 * tree.
 */
namespace WelleLio.Dominio.Entidades
{
    public class GER_Parametro_Grupo : IEntidade
    {
        public virtual string Id_Parametro_Grupo { get; set; }

        public virtual GER_Parametro_Grupo Parametro_Grupo_Pai { get; set; }

        public virtual string Descricao { get; set; }
    }
}
