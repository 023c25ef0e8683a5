using System;
using Xunit;
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using WelleLio.Framework.Repositorio.Config;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelleLio.Monitor.Tests
{
    /// <summary>
    /// Linhas próprias de cada teste: empresa, filial e o que mais o teste pedir, nos dois bancos.
    /// </summary>
    public static class Dados
    {
        public const string ConexaoErp = "SELNELIN";

        public static IRepositorio<IEntidade> Repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        public static string Unico(string prefixo)
        {
            return prefixo + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static PES_Filial NovaFilial(string nomeConexao = null)
        {
            var empresa = Repositorio.Salva(new PES_Empresa { Nome = Unico("Empresa ") });
            return Repositorio.Salva(new PES_Filial
            {
                Empresa = empresa, Cnpj = "00000000000100", Razao_Social = Unico("Filial "), Nome_Fantasia = "Filial",
                Nome_Conexao = nomeConexao, Integracao_Erp = Enumerados.IntegracaoERP.SelneLin
            });
        }

        public static LGT_Produto NovoProduto(PES_Filial filial, string codigo, string referencia = null)
        {
            var produto = Repositorio.Salva(new LGT_Produto { Descricao = "Produto " + codigo, Referencia = referencia ?? codigo, Unidade_Medida = "UN" });
            Repositorio.Salva(new LGT_Produto_Filial { Produto = produto, Filial = filial, Codigo_Integracao = codigo });
            Repositorio.Salva(new LGT_Produto_Codigo { Produto = produto, Codigo = codigo });
            return produto;
        }

        /// <summary>Executa SQL no banco do ERP (stand-in do Selnelin)</summary>
        public static void Erp(string sql)
        {
            using (var sessao = FluentNHConfigurationSettings.CreateSessionFactory(ConexaoErp, FluentNHConfigurationSettings.TipoBanco.Selnelin).OpenSession())
            {
                sessao.CreateSQLQuery(sql).ExecuteUpdate();
            }
        }
    }
}
