/*
 * Maps the items collected in a receipt batch to the recebimento_coleta table with
 * FluentNHibernate. Each row needs a batch, a product and a quantity.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;


namespace WelleLio.Dominio.Mapeamento
{
    public class RCB_Recebimento_ColetaMap : ClassMap<RCB_Recebimento_Coleta>
    {
        public RCB_Recebimento_ColetaMap()
        {
            Table("recebimento_coleta");
            Id(x => x.Id_Recebimento_Coleta, "id_recebimento_coleta").GeneratedBy.Native();
            References(x => x.Recebimento_Lote, "id_recebimento_lote").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
        }

    }
}
