/*
 * Maps order headers to pedido; an order must belong to a filial and has no separacao link until
 * id_separacao is set. Its lines are stored in pedido_item, which points back through id_pedido.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class SPR_PedidoMap : ClassMap<SPR_Pedido>
    {
        public SPR_PedidoMap()
        {
            Table("pedido");
            Id(x => x.Id_Pedido, "id_pedido").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Separacao, "id_separacao");
            Map(x => x.Numero,"numero");
            Map(x => x.Codigo_Integracao, "codigo_integracao");
            Map(x => x.Vendedor, "vendedor");
            Map(x => x.Numero_Nota, "numero_nota");
            Map(x => x.Data_Pedido, "data_pedido").Not.Nullable();
            // The property Situacao_Seperacao is written to the situacao_separacao column, so the
            // property name and the column name are spelled differently.
            Map(x => x.Situacao_Seperacao, "situacao_separacao").Not.Nullable();
            Map(x => x.Data_Hora_Emissao_Nota, "data_hora_emissao_nota");
            Map(x => x.Observacao, "observacao");
        }
    }
}
