/*
 * Maps a separation to the "separacao" table. It records a required branch, user, date and status,
 * plus an optional expedition status, start and end times, and note.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class SPR_SeparacaoMap : ClassMap<SPR_Separacao>
    {
        public SPR_SeparacaoMap()
        {
            Table("separacao");
            Id(x => x.Id_Separacao, "id_separacao").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
            Map(x => x.Data_Separacao, "data_separacao").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            // No nullability is set on the expedition status, so it may stay null until it is
            // filled in.
            Map(x => x.SituacaoExpedicao, "situacao_expedicao");
            Map(x => x.Data_Hora_Inicio, "data_hora_inicio").Nullable();
            Map(x => x.Data_Hora_Termino, "data_hora_termino").Nullable();
            Map(x => x.Observacao, "observacao").Nullable();
        }
    }
}
