/*
 * Maps DLR_Funcionario to tab_fun, with the employee code in fun_cd as primary key and the name in
 * fun_nm.
 */
using Selnelin.Dominio.Entidades;
using FluentNHibernate.Mapping;

namespace Selnelin.Dominio.Mapeamento
{
    public class DLR_FuncionarioMap : ClassMap<DLR_Funcionario>
    {
        public DLR_FuncionarioMap()
        {
            Table("tab_fun");
            Id(x => x.Codigo, "fun_cd");
            Map(x => x.Nome, "fun_nm");
        }
    }
}
