/*
 * Rules per Filial for adjusting a read code: characters to add at the start or end, characters to
 * remove anywhere or at either end, lengths to trim from each end, and a maximum code length.
 */
namespace WelleLio.Dominio.Entidades
{
    /// <summary>
    /// Unlike the other entities here, this class does not implement IEntidade.
    /// </summary>
    public class GER_Configuracao_Leitura_Codigo
    {
        public virtual PES_Filial Filial { get; set; }

        public virtual int Id_Configuracao_Leitura_Codigo { get; set; }
        public virtual string Adicionar_Char_Inicio { get; set; }
        public virtual string Adicionar_Char_Fim { get; set; }
        public virtual string Remover_Char { get; set; }
        public virtual string Remover_Char_Inicio { get; set; }
        public virtual string Remover_Char_Fim { get; set; }
        public virtual int Remover_Tamanho_Inicio { get; set; }
        public virtual int Remover_Tamanho_Fim { get; set; }
        public virtual int Tamanho_Maximo_Codigo { get; set; }
    }
}
