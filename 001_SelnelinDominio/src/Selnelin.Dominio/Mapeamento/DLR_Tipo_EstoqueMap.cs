/*
 * Maps stock types to tab_est with a required two-character est_cd key, a 35-character description
 * and a two-character type code.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Tipo_EstoqueMap : ClassMap<DLR_Tipo_Estoque>
    {
        public DLR_Tipo_EstoqueMap()
        {
            Table("tab_est");
            Id(x => x.Codigo, "est_cd").Length(2).Not.Nullable();
            Map(x => x.Descricao, "est_ds").Not.Nullable().Length(35);
            Map(x => x.Tipo_Estoque, "est_tp").Not.Nullable().Length(2);
        }
    }
}
