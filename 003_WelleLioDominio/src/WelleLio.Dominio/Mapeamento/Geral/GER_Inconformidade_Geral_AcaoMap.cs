/*
 * Maps the actions taken on a general nonconformity to "inconformidade_geral_acao". Each action
 * row points to its nonconformity, and several rows may share one. It also records two users, a
 * sector and the generation, forecast and conclusion times.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Inconformidade_Geral_AcaoMap : ClassMap<GER_Inconformidade_Geral_Acao>
    {
        public GER_Inconformidade_Geral_AcaoMap()
        {
            Table("inconformidade_geral_acao");

            Id(x => x.Id_Acao, "id_acao").GeneratedBy.Native();

            // Many-to-one: an action must point at an existing general nonconformity, and no
            // collection on that side is mapped here.
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();

            References(x => x.Usuario_Geracao, "id_usuario_geracao").Not.Nullable();

            References(x => x.Usuario_Conclusao, "id_usuario_conclusao").Not.Nullable();

            References(x => x.Setor, "id_setor").Not.Nullable();

            // Generation time is required, while the forecast and conclusion times may stay null.
            Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();

            Map(x => x.Situacao, "situacao");

            Map(x => x.Data_Previsao_Conclusao, "data_previsao_conclusao");

            Map(x => x.Data_Hora_Conclusao, "data_hora_conclusao").Nullable();

            Map(x => x.Acao, "acao");
        }
    }
}
