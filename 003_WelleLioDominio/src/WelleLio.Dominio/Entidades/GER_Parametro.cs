/*
 * Key/value setting: Chave is the key, Valor is always stored as a string, and Tipo_Parametro and
 * Parametro_Grupo sit alongside it.
 */
namespace WelleLio.Dominio.Entidades
{
    public class GER_Parametro : IEntidade
    {
        public virtual string Chave { get; set; }

        public virtual GER_Parametro_Grupo Parametro_Grupo { get; set; }

        public virtual string Descricao { get; set; }

        public virtual string Valor { get; set; }

        public virtual Enumerados.TipoParametro Tipo_Parametro { get; set; }
    }
}
