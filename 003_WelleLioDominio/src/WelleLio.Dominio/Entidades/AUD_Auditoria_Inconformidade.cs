/*
 * Ties a GER_Inconformidade_Geral to an audit; the map leaves the lot link optional, so an entry
 * can exist at audit level alone.
 */
namespace WelleLio.Dominio.Entidades
{
    public class AUD_Auditoria_Inconformidade : IEntidade
    {
        public virtual int Id_Auditoria_Inconformidade { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
        public virtual AUD_Auditoria Auditoria { get; set; }
        public virtual AUD_Auditoria_Lote Auditoria_Lote { get; set; }
    }
}
