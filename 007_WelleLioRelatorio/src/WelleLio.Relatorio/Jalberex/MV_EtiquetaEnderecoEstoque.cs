/*
 * Holds the data for one label holding three address entries. Each entry has three text lines and
 * a byte array, in numbered property groups that share the same layout.
 */
namespace WelleLio.Relatorio.Jalberex
{
    public class MV_EtiquetaEnderecoEstoque
    {
        public string Codigo1Linha1 { get; set; }
        public string Codigo1Linha2 { get; set; }
        public string Codigo1Linha3 { get; set; }
        /// <summary>
        /// Byte array for the first group. Its name has no numeral, while the second and third
        /// groups use the suffixes 2 and 3.
        /// </summary>
        public byte[] CodigoBarras{ get; set; }

        public string Codigo2Linha1 { get; set; }
        public string Codigo2Linha2 { get; set; }
        public string Codigo2Linha3 { get; set; }
        public byte[] CodigoBarras2 { get; set; }

        public string Codigo3Linha1 { get; set; }
        public string Codigo3Linha2 { get; set; }
        public string Codigo3Linha3 { get; set; }
        public byte[] CodigoBarras3 { get; set; }
    }
}
