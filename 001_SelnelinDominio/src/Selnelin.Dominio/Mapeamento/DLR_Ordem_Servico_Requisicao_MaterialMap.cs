/*
 * Maps material requisitions to sof_rm, keyed by product (pd_cd) and requisition number (rm_nr),
 * so one requisition number holds one row per product.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_Ordem_Servico_Requisicao_MaterialMap : ClassMap<DLR_Ordem_Servico_Requisicao_Material>
    {
        public DLR_Ordem_Servico_Requisicao_MaterialMap()
        {
            Table("sof_rm");
            CompositeId().KeyReference(x => x.Produto, new [] { "pd_cd" }).KeyProperty(x => x.Numero_Requisicao, "rm_nr");

            // The registering employee is a linked entity via fun_cad, while the canceling
            // employee in fun_canc stays a plain value.
            References(x => x.Funcionario_Cadastro, "fun_cad");
            Map(x => x.Numero_Ordem_Servico, "os_nr");
            Map(x => x.Data_Requisicao, "rm_dt");
            Map(x => x.Hora_Requisicao, "rm_hr");
            Map(x => x.Quantidade_Requisicao, "rm_qt");
            Map(x => x.Via_Requisicao,"rm_via");
            Map(x => x.Funcionario_Cancelamento, "fun_canc");
        }
    }
}
