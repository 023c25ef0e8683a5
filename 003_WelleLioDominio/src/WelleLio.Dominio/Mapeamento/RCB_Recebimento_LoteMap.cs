/*
 * Maps receipt batches to the recebimento_lote table with FluentNHibernate. Each batch needs a
 * receipt and a user. The code (at most 50 characters) and the open flag may be null.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class RCB_Recebimento_LoteMap : ClassMap<RCB_Recebimento_Lote>
    {
        public RCB_Recebimento_LoteMap()
        {
            Table("recebimento_lote");
            Id(x => x.Id_Recebimento_Lote, "id_recebimento_lote").GeneratedBy.Native();
            References(x => x.Recebimento, "id_recebimento").Not.Nullable();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
            Map(x => x.Codigo, "codigo").Length(50);
            Map(x => x.Aberto, "aberto");

        }

    }
}
