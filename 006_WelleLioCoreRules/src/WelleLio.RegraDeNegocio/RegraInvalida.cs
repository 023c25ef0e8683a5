/*
 * Holds one broken-rule message, optionally naming the property it concerns; both values are set
 * only through the constructors.
 */
namespace WelleLio.RegraDeNegocio
{
    [System.Serializable]
    public class RegraInvalida
    {
        public string Erro { get; private set; }

        public string Propriedade { get; private set; }

        public RegraInvalida(string errorMessage)
        {
            Erro = errorMessage;
        }

        public RegraInvalida(string errorMessage, string propertyName)
        {
            Erro = errorMessage;
            Propriedade = propertyName;
        }
    }
}
