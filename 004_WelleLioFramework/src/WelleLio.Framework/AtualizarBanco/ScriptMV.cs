namespace WelleLio.Framework.AtualizarBanco
{
    /// <summary>
    /// Script de update sql dentro de uma transação. 
    /// </summary>
    public class ScriptMV
    {
        /// <summary>
        /// Número sequêncial do script
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Script SQL
        /// </summary>
        public string SQL { get; set; }

        public ScriptMV() { }
    }
}
