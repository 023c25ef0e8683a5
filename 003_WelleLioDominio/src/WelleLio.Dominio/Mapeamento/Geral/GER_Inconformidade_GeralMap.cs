/*
 * Maps a general nonconformity record to "inconformidade_geral". Each row links a required
 * nonconformity type to an optional product or load volume, a user and a branch, and holds a
 * required quantity and generation date.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Inconformidade_GeralMap : ClassMap<GER_Inconformidade_Geral>
    {
        public GER_Inconformidade_GeralMap()
        {
            Table("inconformidade_geral");
            Id(x => x.Id_Inconformidade_Geral, "id_inconformidade_geral").GeneratedBy.Native();
            References(x => x.Inconformidade, "id_inconformidade").Not.Nullable();
            // Product and volume are explicitly nullable, so a record can refer to either one,
            // both or neither.
            References(x => x.Produto, "id_produto").Nullable();
            References(x => x.Romaneio_Carga_Volume, "id_romaneio_carga_volume").Nullable();
            // The user and branch links leave nullability unstated, so null is allowed.
            References(x => x.Usuario_Responsavel, "id_usuario_responsavel");
            References(x => x.Filial, "id_filial");
            // Precision 15 with scale 3 allows 12 digits before the decimal point, so
            // 123456789012.345 is the largest positive value that fits.
            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(3).Not.Nullable();
            Map(x => x.Observacao, "observacao");
            Map(x => x.Data_Geracao, "data_geracao").Not.Nullable();
            Map(x => x.Situacao, "situacao");
            Map(x => x.Tipo, "tipo");
            // A plain value column, not a reference, so no foreign key ties it to any table.
            Map(x => x.Id_Origem, "id_origem");
        }
    }
}
