/*
 * Reads incoming invoices addressed to one company from the database reached through nomeConexao,
 * and maps each invoice with its items into a NotaFiscalModel. The branch code is parsed into a
 * company key, and the company is loaded to get its CNPJ, which then selects the invoices. One
 * session serves the company lookup, the invoice query and a separate item query per invoice. The
 * session and its factory are closed only after the last invoice is mapped.
 */
using WelleLio.Integracao.Models;
using QUAVOVEX.Dominio.Entidade;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using static WelleLio.Framework.Repositorio.Config.FluentNHConfigurationSettings;

namespace WelleLio.Integracao.QUAVOVEX
{
    public class NotaFiscalIntegracaoQUAVOVEX
    {
        public static List<NotaFiscalModel> ListarNotaFiscalEntrada(string nomeConexao, DateTime pDataConsulta, string codigoIntegracaoFilial)
        {
            if (string.IsNullOrEmpty(codigoIntegracaoFilial))
            {
                throw new Exception("Codigo de integração da filial não pode ser nulo ou vazio");
            }

            #region Empresa

            int codigoEmpresa = 0;
            // A non-numeric code leaves codigoEmpresa at 0, and that 0 is then used as the key for
            // the company lookup.
            int.TryParse(codigoIntegracaoFilial, out codigoEmpresa);


            ISessionFactory sessionFactory = CreateSessionFactory(nomeConexao, TipoBanco.QUAVOVEX);
            ISession session = sessionFactory.OpenSession();
            var empresa = session.Get<QUAVOVEX_Empresa>(codigoEmpresa);

            if(empresa == null)
            {
                throw new Exception("Não foi possível localizar a empresa pelo código informado: "+ codigoEmpresa);
            }

            #endregion

            #region Lista Notas Entrada

            // The filter is a strict greater-than on Data_Hora_Registro with ascending order, so a
            // caller that passes the newest registration time it has already seen gets only later
            // invoices, and the last element holds the next such time.
            List<QUAVOVEX_Nota_Fiscal_Entrada> lstNotaFiscal = session.Query<QUAVOVEX_Nota_Fiscal_Entrada>().Where(x => x.Cnpj_Destinatario == empresa.Cnpj && x.Data_Hora_Registro > pDataConsulta).OrderBy(x => x.Data_Hora_Registro).ToList();
            List<NotaFiscalModel> lstRetorno = new List<NotaFiscalModel>();

            foreach (var nota in lstNotaFiscal)
            {
                NotaFiscalModel model = new NotaFiscalModel();

                // NfLancamento keeps the raw key, untrimmed and possibly null, while ChaveAcesso
                // below gets the trimmed key or an empty string.
                model.NfLancamento = nota.Chave_Acesso;
                model.ChaveAcesso = "";

                if (!string.IsNullOrEmpty(nota.Chave_Acesso))
                {
                    model.ChaveAcesso = nota.Chave_Acesso.Trim();
                }
                model.DataEmissao = nota.Data_Hora_Emissao;
                model.Numero = nota.Numero_Nota.ToString();

                if (!string.IsNullOrEmpty(nota.Serie))
                {
                    model.Serie = nota.Serie.Trim();
                }
                model.DataHoraCadastro = nota.Data_Hora_Registro;
                // The entry time is filled from the emission time, because no separate entry date
                // is read.
                model.DataHoraEntrada = nota.Data_Hora_Emissao;

                #region Itens

                List<QUAVOVEX_Nota_Fiscal_Entrada_Item> lstNotaFiscalItens = session.Query<QUAVOVEX_Nota_Fiscal_Entrada_Item>().Where(x => x.Nota_Fiscal == nota).ToList();
                foreach (var notaItem in lstNotaFiscalItens)
                {
                    NotaFiscalItemModel modelItem = new NotaFiscalItemModel();
                    modelItem.NfLancamento = nota.Chave_Acesso;
                    modelItem.CodigoProduto = notaItem.Codigo_Produto;
                    modelItem.Quatidade = notaItem.Quantidade;

                    model.Itens.Add(modelItem);
                }
                #endregion

                lstRetorno.Add(model);
            }
            #endregion

            session.Close(); session.Dispose();
            sessionFactory.Close(); sessionFactory.Dispose();

            return lstRetorno;
        }


    }
}
