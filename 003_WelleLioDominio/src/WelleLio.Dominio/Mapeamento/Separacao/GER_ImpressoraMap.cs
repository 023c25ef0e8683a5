/*
 * Maps printers to impressora; each printer is tied to a required filial and stores a name and a
 * caminho string, both optional.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Separacao
{
    public class GER_ImpressoraMap : ClassMap<GER_Impressora>
    {
        public GER_ImpressoraMap()
        {
            Table("impressora");
            Id(x => x.Id_Impressora, "id_impressora").GeneratedBy.Native();
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Nome,"nome");
            Map(x => x.Caminho, "caminho");
        }
    }
}
