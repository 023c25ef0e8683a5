/*
 * Lists the volumes of a romaneio de carga in romaneio_carga_volume; each volume needs a code and
 * a romaneio and also carries a sequence, a checked flag, a priority and a note.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Recebimento
{
    public class RCB_Romaneio_Carga_VolumeMap : ClassMap<RCB_Romaneio_Carga_Volume>
    {
        public RCB_Romaneio_Carga_VolumeMap()
        {
            Table("romaneio_carga_volume");
            Id(x => x.Id_Romaneio_Carga_Volume, "id_romaneio_carga_volume").GeneratedBy.Native();
            References(x => x.Romaneio_Carga, "id_romaneio_carga").Not.Nullable();
            // Codigo_Volume is the only required scalar column here and takes up to 200
            // characters.
            Map(x => x.Codigo_Volume, "codigo_volume").Not.Nullable().Length(200);
			Map(x => x.Sequencia, "sequencia").Length(11);
			Map(x => x.Conferido, "conferido");
            Map(x => x.Prioridade, "prioridade");
            Map(x => x.Observacao, "observacao");
        }
    }
}
