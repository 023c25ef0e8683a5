namespace WelleLio.Dominio.Entidades
{
    /// <summary>
    /// Classe que representa a tabela impressora.
    /// </summary>
    public class GER_Impressora : IEntidade
    {
        #region Propriedades

        /// <summary>
        /// Representa o id da impressora.
        /// </summary>
        public virtual int Id_Impressora { get; set; }
        /// <summary>
        /// Representa o nome da impressora.
        /// </summary>
        public virtual string Nome { get; set; }
        /// <summary>
        /// Representa o caminho da impressora.
        /// </summary>
        public virtual string Caminho { get; set; }
        /// <summary>
        /// Representa a filial do cliente.
        /// </summary>
        public virtual PES_Filial Filial { get; set; }

        #endregion
    }
}
