/*
 * Fluent NHibernate mapping of ALC_Alocacao onto the alocacao table; Filial, Usuario,
 * Data_Alocacao and Situacao are NOT NULL.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Alocacao
{
    public class ALC_AlocacaoMap : ClassMap<ALC_Alocacao>
    {
        public ALC_AlocacaoMap()
        {
            Table("alocacao");

            // Native lets NHibernate choose identity, sequence or similar id generation according
            // to the database dialect.
            Id(x => x.Id_Alocacao, "id_alocacao").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
            // The receipt and receipt-lot foreign keys carry no Not.Nullable, so an allocation row
            // can be saved without them.
            References(x => x.Recebimento, "id_recebimento");
            References(x => x.Recebimento_Lote, "id_recebimento_lote");
            Map(x => x.Data_Alocacao, "data_alocacao").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Avulsa, "avulsa");
            Map(x => x.Observacao, "observacao");
        }
    }
}
