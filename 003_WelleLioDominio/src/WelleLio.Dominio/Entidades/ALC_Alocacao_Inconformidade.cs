/*
 * Links one GER_Inconformidade_Geral record to an ALC_Alocacao, with a free-text Observacao kept
 * for that link.
 */
namespace WelleLio.Dominio.Entidades
{
    public class ALC_Alocacao_Inconformidade : IEntidade
    {
        public virtual int Id_Alocacao_Inconformidade { get; set; }
        public virtual GER_Inconformidade_Geral Inconformidade_Geral { get; set; }
        public virtual ALC_Alocacao Alocacao { get; set; }
        public virtual string Observacao { get; set; }
    }
}
