/*
 * Reads entry invoices from the Selnelin database and maps them, with their items, into
 * NotaFiscalModel objects. Each call builds its own session factory and session from the
 * connection name. The invoice query is narrowed step by step: document and stock type, then a
 * date column picked by tipoDataNotaEntrada, then the two optional checks. It runs once, and one
 * item query then runs per invoice on the same session. The session and factory are closed only
 * after mapping ends, because mapping still reads related entities such as item.Produto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selnelin.Dominio.Entidades;
using static WelleLio.Dominio.Enumerados;
using WelleLio.Framework.Repositorio.Config;
using NHibernate.Linq;
using WelleLio.Integracao.Models;

namespace WelleLio.Integracao.SelneLin.Integradores
{
    public class NotaFiscalIntegracaoDN
    {
        /// <summary>
        /// Lista as notas fiscais de entrada da concessionária
        /// </summary>
        public static List<NotaFiscalModel> ListarNotaFiscalEntrada(string nomeConexao, DateTime pDataConsulta, bool validarTipoEmissao, bool validarChaveNota, TipoDataNotaEntrada tipoDataNotaEntrada)
        {
            var sessionFactory = FluentNHConfigurationSettings.CreateSessionFactory(nomeConexao, FluentNHConfigurationSettings.TipoBanco.Selnelin);
            var session = sessionFactory.OpenSession();

            // Dropping the time part makes the filter start at midnight, so a call at 15:30 still
            // returns records registered earlier that same day.
            DateTime pData = pDataConsulta.Date;

            var notaFiscalQuery = session.Query<DLR_Nota_Fiscal>()
                                         .Where(x => (x.Tipo_Documento == "NF" || x.Tipo_Documento == "NFE") && x.Tipo_Estoque == "PE");

            //adiciona filtro de data com base na configuração do tipo de data da nota
            switch (tipoDataNotaEntrada)
            {
                case TipoDataNotaEntrada.Cadastro:
                    notaFiscalQuery = notaFiscalQuery.Where(x => x.Data_Cadastro >= pData);
                    break;
                case TipoDataNotaEntrada.Emissao:
                    notaFiscalQuery = notaFiscalQuery.Where(x => x.Data_Emissao >= pData);
                    break;
                case TipoDataNotaEntrada.Entrada:
                    notaFiscalQuery = notaFiscalQuery.Where(x => x.Data_Entrada >= pData);
                    break;
                // Any value not matched above filters on Data_Cadastro, the same as the Cadastro
                // case.
                default:
                    notaFiscalQuery = notaFiscalQuery.Where(x => x.Data_Cadastro >= pData);
                    break;
            }

            //válida se o campo chave acesso deve estar obrigatóriamente preenchido
            if (validarChaveNota)
            {
                // Only null is excluded here; an empty key still passes and is mapped to an empty
                // string below.
                notaFiscalQuery = notaFiscalQuery.Where(x => x.Chave_Acesso != null);
            }

            //válida o campo tipo de emissão
            if (validarTipoEmissao)
            {
                // When enabled, only invoices whose Tipo_Emissao is null are kept.
                notaFiscalQuery = notaFiscalQuery.Where(x => x.Tipo_Emissao == null);
            }

            // Sorting is always by Data_Cadastro, whichever date column was filtered; ToList is
            // what actually runs the query.
            var listaNota = notaFiscalQuery.OrderBy(x => x.Data_Cadastro).ToList();

            var listaNotaFiscal = new List<NotaFiscalModel>();
            foreach (var nota in listaNota)
            {
                var nf = new NotaFiscalModel();
                nf.NfLancamento = nota.NF_Lancamento.Trim();
                // ChaveAcesso defaults to an empty string so it is never null, while Numero and
                // Serie keep the model's default when the column is null or empty.
                nf.ChaveAcesso = "";
                if (!string.IsNullOrEmpty(nota.Chave_Acesso))
                {
                    nf.ChaveAcesso = nota.Chave_Acesso.Trim();
                }

                nf.DataEmissao = nota.Data_Emissao;
                if (!string.IsNullOrEmpty(nota.Numero))
                {
                    nf.Numero = nota.Numero.Trim();
                }
                if (!string.IsNullOrEmpty(nota.Serie))
                {
                    nf.Serie = nota.Serie.Trim();
                }

                nf.DataHoraCadastro = nota.Data_Cadastro;
                nf.DataHoraEntrada = nota.Data_Entrada;

                // One extra query per invoice, so 20 invoices mean 21 round trips in total.
                var notaFiscalItemQuery = session.Query<DLR_Nota_Fiscal_Item>()
                                                 .Where(x => x.Nota_Fiscal == nota);

                var listaNotaFiscalItem = notaFiscalItemQuery.ToList();

                foreach (var item in listaNotaFiscalItem)
                {
                    var nfi = new NotaFiscalItemModel();
                    // Takes NF_Lancamento as stored, without the Trim applied to the header above.
                    nfi.NfLancamento = nota.NF_Lancamento;
                    nfi.CodigoProduto = item.Produto.Codigo_Produto.Trim();
                    nfi.Quatidade = item.Quantidade;

                    nf.Itens.Add(nfi);
                }

                listaNotaFiscal.Add(nf);
            }

            session.Close();
            session.Dispose();

            sessionFactory.Close();
            sessionFactory.Dispose();

            return listaNotaFiscal;
        }

    }
}
