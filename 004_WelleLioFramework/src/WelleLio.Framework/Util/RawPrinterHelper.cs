using System.IO;
using System.Text;

namespace WelleLio.Framework.Util
{
    /// <summary>
    /// Envia o texto da etiqueta, sem formatação, para a impressora no caminho informado
    /// (impressora compartilhada ou caminho de dispositivo)
    /// </summary>
    public class RawPrinterHelper
    {
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            File.WriteAllBytes(szPrinterName, Encoding.Default.GetBytes(szString));
            return true;
        }
    }
}
