/*
 * Links a product to a stock address in produto_endereco_estoque, with both references required,
 * and records a quantity plus creation and change timestamps.
 */
using System;
using FluentNHibernate.Mapping;
using WelleLio.Dominio.Entidades;

namespace WelleLio.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Endereco_EstoqueMap : ClassMap<LGT_Produto_Endereco_Estoque>
    {
        public LGT_Produto_Endereco_EstoqueMap()
        {
            Table("produto_endereco_estoque");
            Id(x => x.Id_Produto_Endereco_Estoque, "id_produto_endereco_estoque").GeneratedBy.Native();
            References(x => x.Produto, "id_produto").Not.Nullable();
            References(x => x.Endereco_Estoque, "id_endereco_estoque").Not.Nullable();
            // Precision 13 with scale 3 allows ten integer digits and three decimals, so the
            // largest value is 9,999,999,999.999; pedido_item quantities use the same shape.
            Map(x => x.Quantidade, "quantidade").Precision(13).Scale(3);
            Map(x => x.Tipo_Endereco, "tipo_endereco");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
        }
    }
}
