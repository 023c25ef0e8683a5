/*
 * Product fields copied out of the QUAVOVEX tables; both timestamps are nullable, and
 * RetornaProduto leaves them unset.
 */
using System;

namespace WelleLio.Integracao.Models
{
    public class ProdutoModel
    {
        public string CodigoProduto { get; set; }
        public string Referencia { get; set; }
        public string UnidadeMedida { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataHoraCadastro { get; set; }
        public DateTime? DataHoraAlteracao { get; set; }
    }
}
