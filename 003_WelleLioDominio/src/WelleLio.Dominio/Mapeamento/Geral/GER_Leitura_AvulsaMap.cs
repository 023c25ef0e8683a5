/*
 * Maps a free-reading session to "leitura_avulsa", with a required user and branch, a required
 * status, start and end times, and a duration.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;
using NHibernate.Type;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Leitura_AvulsaMap : ClassMap<GER_Leitura_Avulsa>
    {
        public GER_Leitura_AvulsaMap()
        {
            Table("leitura_avulsa");

            Id(x => x.Id_Leitura_Avulsa, "id_leitura_avulsa").GeneratedBy.Native();

            References(x => x.Usuario_Responsavel, "id_usuario_responsavel").Not.Nullable();

            References(x => x.Filial, "id_filial").Not.Nullable();

            // The property Desricao is stored in the column "descricao", capped at 100 characters.
            Map(x => x.Desricao, "descricao").Length(100);

            Map(x => x.Situacao, "situacao").Not.Nullable();

            Map(x => x.Data_Hora_Inicio, "data_hora_inicio");

            Map(x => x.Data_Hora_Termino, "data_hora_termino");

            // TimeAsTimeSpanType stores the TimeSpan property in a database time column.
            Map(x => x.Tempo, "tempo").CustomType<TimeAsTimeSpanType>();
        }
    }
}
