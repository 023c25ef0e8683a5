/*
 * Maps a romaneio de carga header to romaneio_carga; it must belong to a filial and to the user
 * who registered it, while the recebimento link may stay empty. The volume, nota fiscal and
 * inconformidade maps below point back at it through id_romaneio_carga.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Recebimento
{
    public class RCB_Romaneio_CargaMap : ClassMap<RCB_Romaneio_Carga>
    {
        public RCB_Romaneio_CargaMap()
        {
            Table("romaneio_carga");
            Id(x => x.Id_Romaneio_Cargar, "id_romaneio_carga");
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            // This reference has no Not.Nullable, so a romaneio row can be stored with no
            // recebimento.
            References(x => x.Recebimento, "id_recebimento");
            Map(x => x.Codigo_Romaneio_Carga, "codigo_romaneio_carga").Length(200).Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Romaneio_Carga, "data_romaneio_carga");
            Map(x => x.Observacao, "observacao");
        }
    }
}
