/*
 * Maps the code-reading settings to the "configuracao_leitura_codigo" table, with a generated key
 * and a required branch link.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Geral
{
    public class GER_Configuracao_Leitura_CodigoMap : ClassMap<GER_Configuracao_Leitura_Codigo>
    {
        public GER_Configuracao_Leitura_CodigoMap()
        {
            Table("configuracao_leitura_codigo");

            // Native asks the database's own mechanism (identity or sequence) for the key on
            // insert.
            Id(x => x.Id_Configuracao_Leitura_Codigo, "id_configuracao_leitura_codigo").GeneratedBy.Native();

            References(x => x.Filial, "id_filial").Not.Nullable();

            // The add, remove and size settings below are optional columns with no length limit
            // set, so string properties take NHibernate's default length.
            Map(x => x.Adicionar_Char_Inicio, "adicionar_char_inicio");

            Map(x => x.Adicionar_Char_Fim, "adicionar_char_fim");

            Map(x => x.Remover_Char, "remover_char");

            Map(x => x.Remover_Char_Inicio, "remover_char_inicio");

            Map(x => x.Remover_Char_Fim, "remover_char_fim");

            Map(x => x.Remover_Tamanho_Inicio, "remover_tamanho_inicio");

            Map(x => x.Remover_Tamanho_Fim, "remover_tamanho_fim");

            Map(x => x.Tamanho_Maximo_Codigo, "tamanho_maximo_codigo");
        }
    }
}
