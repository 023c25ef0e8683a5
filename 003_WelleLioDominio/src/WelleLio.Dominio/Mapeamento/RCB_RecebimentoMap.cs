/*
 * Maps receipts to the recebimento table with FluentNHibernate. The user, branch, conference date
 * and status are required. The allocation status and the start and end timestamps may be null.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento
{
    public class RCB_RecebimentoMap : ClassMap<RCB_Recebimento>
    {
        public RCB_RecebimentoMap()
        {
            Table("recebimento");
            Id(x => x.Id_Recebimento, "id_recebimento").GeneratedBy.Native();
            References(x => x.Usuario, "id_usuario").Not.Nullable();
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Data_Conferencia, "data_conferencia").Not.Nullable();            
            Map(x => x.Situacao, "situacao").Not.Nullable();
            // Unlike Situacao, this column has no Not.Nullable, so a receipt can be saved before
            // allocation has any state.
            Map(x => x.Situacao_Alocacao, "situacao_alocacao");
            Map(x => x.Data_Hora_Inicio, "data_hora_inicio");
            Map(x => x.Data_Hora_Termino, "data_hora_termino");
        }
    }
}
