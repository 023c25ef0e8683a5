/*
 * Records a material request for a service order: the product, the quantity, the request date and
 * time, a copy counter and the staff involved. Instances are identified by product code plus
 * request number, so one request number may cover several products.
 */
using System;

namespace Selnelin.Dominio.Entidades
{
    public class DLR_Ordem_Servico_Requisicao_Material
    {
        public virtual string Numero_Requisicao { get; set; }
        public virtual DLR_Produto Produto { get; set; }
        public virtual string Numero_Ordem_Servico { get; set; }
        public virtual DateTime Data_Requisicao { get; set; }
        public virtual int Hora_Requisicao { get; set; }
        public virtual decimal Quantidade_Requisicao { get; set; }
        public virtual int Via_Requisicao { get; set; }
        /// <summary>
        /// The cancelling employee is kept as a plain string, while the registering employee is a
        /// full DLR_Funcionario reference.
        /// </summary>
        public virtual string Funcionario_Cancelamento { get; set; }
        public virtual DLR_Funcionario Funcionario_Cadastro { get; set; }

        public override bool Equals(object obj)
        {
            var outra = obj as DLR_Ordem_Servico_Requisicao_Material;
            // Numero_Ordem_Servico is not part of the key. Two rows with the same request number
            // and product are equal even if they point to different service orders.
            return outra != null && Produto.Codigo_Produto == outra.Produto.Codigo_Produto && Numero_Requisicao == outra.Numero_Requisicao;
        }

        public override int GetHashCode()
        {
            return Produto.Codigo_Produto.GetHashCode() ^ Numero_Requisicao.GetHashCode();
        }
    }
}
