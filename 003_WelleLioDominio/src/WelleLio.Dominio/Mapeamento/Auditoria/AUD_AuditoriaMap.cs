/*
 * Maps AUD_Auditoria to the auditoria table with a native id; Filial, Usuario_Responsavel and
 * Situacao are NOT NULL.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Auditoria
{
    public class AUD_AuditoriaMap : ClassMap<AUD_Auditoria>
    {
        public AUD_AuditoriaMap()
        {
            Table("auditoria");

            Id(x => x.Id_Auditoria, "id_auditoria").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario_Responsavel, "id_usuario_responsavel").Not.Nullable();
            // Nome is limited to 150 characters and may be null.
            Map(x => x.Nome, "nome").Length(150);
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Prevista, "data_prevista");
            // The start and termination columns map to nullable DateTime properties, so null
            // columns load as null.
            Map(x => x.Data_Hora_Inicio, "data_hora_inicio");
            Map(x => x.Data_Hora_Termino, "data_hora_termino");
        }
    }
}
