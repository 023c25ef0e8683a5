/*
 * Maps stock locations to ead_pdloc keyed by pd_local; DLR_Produto_Endereco_EstoqueMap keeps
 * pd_local as plain text, not a link here.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Local_EstoqueMap : ClassMap<DLR_Local_Estoque>
    {
        public DLR_Local_EstoqueMap()
        {
            Table("ead_pdloc");
            Id(x => x.Local, "pd_local");
            Map(x => x.Descricao, "pdloc_ds");
        }
    }
}
