/*
 * Maps EXP_Expedicao_Inconformidade to expedicao_inconformidade as a link row between one
 * expedicao and one GER_Inconformidade_Geral.
 */
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Expedicao
{
    public class EXP_Expedicao_InconformidadeMap : ClassMap<EXP_Expedicao_Inconformidade>
    {
        public EXP_Expedicao_InconformidadeMap()
        {
            Table("expedicao_inconformidade");

            // Both foreign keys are NOT NULL, so a row cannot be saved until both sides are set;
            // the id comes from the native generator.
            Id(x => x.Id_Expedicao_Inconformidade, "id_expedicao_inconformidade").GeneratedBy.Native();
            References(x => x.Expedicao, "id_expedicao").Not.Nullable();
            References(x => x.Inconformidade_Geral, "id_inconformidade_geral").Not.Nullable();
        }
    }
}
