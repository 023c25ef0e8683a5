/*
 * Link between an expedicao and a GER_Inconformidade_Geral record; EXP_Expedicao_InconformidadeMap
 * makes both references required.
 */
namespace WelleLio.Dominio.Entidades
{
    public class EXP_Expedicao_Inconformidade : IEntidade
    {
        public virtual int Id_Expedicao_Inconformidade { get; set; }
        public virtual EXP_Expedicao Expedicao { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
    }
}
