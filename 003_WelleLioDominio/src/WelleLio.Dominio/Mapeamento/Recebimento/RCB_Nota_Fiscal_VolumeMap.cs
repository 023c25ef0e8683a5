/*
 * Records the volumes of a nota fiscal in nota_fiscal_volume; each row is tied to one required
 * nota fiscal and carries a required volume and priority.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades.Recebimento;

namespace WelleLio.Dominio.Mapeamento.Recebimento
{
    public class RCB_Nota_Fiscal_VolumeMap : ClassMap<RCB_Nota_Fiscal_Volume>
    {
        public RCB_Nota_Fiscal_VolumeMap()
        {
            Table("nota_fiscal_volume");
            Id(x => x.Id_Nota_Fiscal_Volume, "id_nota_fiscal_volume").GeneratedBy.Native();
            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
            Map(x => x.Volume, "volume").Not.Nullable();
            Map(x => x.Prioridade, "prioridade").Not.Nullable();
            // Observacao is the only column here that is declared optional.
            Map(x => x.Observacao, "observacao").Nullable();
        }
    }
}
