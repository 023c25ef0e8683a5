/*
 * Maps the items read in a free-reading session to "leitura_avulsa_item". Each item belongs to one
 * session through id_leitura_avulsa.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;
using NHibernate.Type;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Leitura_Avulsa_ItemMap : ClassMap<GER_Leitura_Avulsa_Item>
    {
        public GER_Leitura_Avulsa_ItemMap()
        {
            Table("leitura_avulsa_item");

            Id(x => x.Id_Leitura_Avulsa_Item, "id_leitura_avulsa_item").GeneratedBy.Native();

            References(x => x.Leitura_Avulsa, "id_leitura_avulsa").Not.Nullable();

            // The product code and description are stored as text copies, not as a product
            // reference, with limits of 50 and 150 characters.
            Map(x => x.Codigo_Produto, "codigo_produto").Length(50);

            Map(x => x.Descricao_Produto, "descricao_produto").Length(150);

            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(3);

            // The duration uses the same TimeSpan-to-time mapping as the session's Tempo.
            Map(x => x.Tempo, "tempo").CustomType<TimeAsTimeSpanType>();

            Map(x => x.Data_Hora_Ultima_Leitura, "data_hora_ultima_leitura");
        }
    }
}
