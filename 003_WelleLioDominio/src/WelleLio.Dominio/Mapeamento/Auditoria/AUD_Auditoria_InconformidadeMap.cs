/*
 * Maps AUD_Auditoria_Inconformidade to auditoria_inconformidade with a native id; the inconformity
 * and the audit are required.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Auditoria
{
    public class AUD_Auditoria_InconformidadeMap : ClassMap<AUD_Auditoria_Inconformidade>
    {
        public AUD_Auditoria_InconformidadeMap()
        {
            Table("auditoria_inconformidade");

            Id(x => x.Id_Auditoria_Inconformidade, "id_auditoria_inconformidade").GeneratedBy.Native();
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();
            References(x => x.Auditoria, "id_auditoria").Not.Nullable();
            // This is the only optional reference, so id_auditoria_lote may be null when an
            // inconformity is tied only to the audit.
            References(x => x.Auditoria_Lote, "id_auditoria_lote");
        }
    }
}
