/*
 * Maps AUD_Auditoria_Lote to auditoria_lote; each lot must belong to an audit and carry a Codigo
 * of up to 50 characters.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Auditoria
{
    public class AUD_Auditoria_LoteMap : ClassMap<AUD_Auditoria_Lote>
    {
        public AUD_Auditoria_LoteMap()
        {
            Table("auditoria_lote");

            Id(x => x.Id_Auditoria_Lote, "id_auditoria_lote").GeneratedBy.Native();
            References(x => x.Auditoria, "id_auditoria").Not.Nullable();
            Map(x => x.Codigo, "codigo").Length(50).Not.Nullable();
            // Only the id, the audit reference and Codigo are NOT NULL; the timestamp columns and
            // Aberto carry no constraint.
            Map(x => x.Data_Hora_Abertura, "data_hora_abertura");
            Map(x => x.Data_Hora_Encerramento, "data_hora_encerramento");
            Map(x => x.Aberto, "aberto");
        }
    }
}
