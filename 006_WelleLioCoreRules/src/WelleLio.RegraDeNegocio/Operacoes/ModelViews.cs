/*
 * Plain data holders with public get/set properties and no logic, carrying product, stock-address,
 * note and quantity values between operations.
 */
namespace WelleLio.RegraDeNegocio.Operacoes
{
    public class MV_RecebimentoErp
    {
        public string NF_Lancamento { get; set; }
        public string Codigo_Produto { get; set; }
        public decimal Quantidade { get; set; }
    }
    public class MV_Coleta
    {
        public int IdProduto { get; set; }
        public int IdEnderecoEstoque { get; set; }
        public decimal Quantidade { get; set; }
    }
    public class MV_ItemNota
    {
        public int IdNota { get; set; }
        public int IdProduto { get; set; }
        public decimal Quantidade { get; set; }
    }

    /// <summary>
    /// Identifies a note by branch code, series and number, with no item data.
    /// </summary>
    public class MV_Nota
    {
        public string CodigoFilial { get; set; }
        public string Serie { get; set; }
        public int NumeroNota { get; set; }
    }
}
