/*
 * Closes an inventory audit by rebuilding its nonconformity records from scratch.
 * EncerrarAuditoria refuses to run while any lot of the audit is open. It then reads the branch
 * configuration that names the shortage, surplus and not-listed types, and deletes the audit's
 * earlier records of those three types. Next it sums collected quantities per product and stock
 * address, compares each expected audit item with that sum, and flags collected pairs that no
 * audit item expects. Each finding is written as a general nonconformity plus a link row to the
 * audit, all through the caller's session.
 */
using WelleLio.Dominio.Entidades;
using WelleLio.Framework;
using WelleLio.Framework.Repositorio;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.RegraDeNegocio.Operacoes
{
    public class AuditoriaOP
    {
        /// <summary>
        /// All work runs in the caller's session and nothing here commits or flushes, so the
        /// deletes and saves persist only when the caller commits its transaction.
        /// </summary>
        public void EncerrarAuditoria(ISession sessao, AUD_Auditoria auditoria, SIS_Usuario usuarioEncerramento)
        {
            // Closing goes ahead only when this audit has no lot still marked open; one open lot
            // is enough to stop it.
            if (sessao.Query<AUD_Auditoria_Lote>().Where(x => x.Aberto == true && x.Auditoria == auditoria).ToList().Count > 0)
            {
                throw new RegraDeNegocioException("Existem lotes em aberto.");
            }

            // The configuration is found by the audit's branch. If several rows match, the first
            // one returned is used; if none matches, a general Exception is thrown rather than
            // RegraDeNegocioException.
            var config = sessao.Query<GER_Configuracao>()
                .Where(x => x.Filial == auditoria.Filial)
                .FirstOrDefault();

            if (config == null)
            {
                throw new Exception("Não foi possível recuperar as configurações da Filial");
            }

            // All three types must be configured, because each comparison branch below assigns one
            // of them and their ids feed the cleanup query.
            if (config.Inconformidade_Audit_Falta_Produto == null ||
                config.Inconformidade_Audit_Sobra_Produto == null ||
                config.Inconformidade_Audit_Produto_Nao_Consta == null)
            {
                throw new RegraDeNegocioException("Configurações das inconformidades não definidos");
            }

            // The ids of the three audit types drive the cleanup: only this audit's records of
            // these types are removed, so calling the method again recomputes them instead of
            // adding duplicates, while records of other types survive.
            var listInconformidades = new List<int>();
            listInconformidades.Add(config.Inconformidade_Audit_Falta_Produto.Id_Inconformidade);
            listInconformidades.Add(config.Inconformidade_Audit_Sobra_Produto.Id_Inconformidade);
            listInconformidades.Add(config.Inconformidade_Audit_Produto_Nao_Consta.Id_Inconformidade);
            foreach (var item in sessao.Query<AUD_Auditoria_Inconformidade>().Where(x => x.Auditoria == auditoria && listInconformidades.Contains(x.Inconformidade_Geral.Inconformidade.Id_Inconformidade)))
            {
                var inconformidadeGeral = item.Inconformidade_Geral;
                // The link row is deleted before the general record it points to.
                sessao.Delete(item);
                sessao.Delete(inconformidadeGeral);
            }
            
            // These null locals serve only as aliases inside the QueryOver expressions, and
            // modelColeta supplies the property names the projection maps into.
            AUD_Auditoria_Lote aliasLote = null;
            AUD_Auditoria_Coleta aliasColeta = null;
            AUD_Auditoria aliasAuditoria = null;
            LGT_Produto aliasProduto = null;
            LGT_Endereco_Estoque aliasEnderecoEstoque = null;
            MV_Coleta modelColeta = null;

            // Collections from every lot of this audit are grouped by product id and stock address
            // id with their quantities summed, so each pair yields one MV_Coleta. For example, two
            // lots counting 4 and 3 of one product at one address give a single row of 7.
            var produtosEnderecoEstoques = sessao.QueryOver<AUD_Auditoria_Coleta>(() => aliasColeta)
                .JoinAlias(x => x.Auditoria_Lote, () => aliasLote)
                .JoinAlias(x => x.Produto, () => aliasProduto)
                .JoinAlias(x => x.Endereco_Estoque, () => aliasEnderecoEstoque)
                .JoinAlias(() => aliasLote.Auditoria, () => aliasAuditoria)
                .Where(() => aliasAuditoria.Id_Auditoria == auditoria.Id_Auditoria)
                .SelectList(l => l.SelectGroup(() => aliasProduto.Id_Produto).WithAlias(() => modelColeta.IdProduto)
                .SelectGroup(() => aliasEnderecoEstoque.Id_Endereco_Estoque).WithAlias(() => modelColeta.IdEnderecoEstoque)
                .SelectSum(x => x.Quantidade).WithAlias(() => modelColeta.Quantidade))
                .TransformUsing(Transformers.AliasToBean<MV_Coleta>())
                .List<MV_Coleta>();

            // Audit items hold the expected quantity per product and stock address; they stay in
            // memory for the reverse check in the last loop.
            var itensAuditoria = sessao.Query<AUD_Auditoria_Item>().Where(x => x.Auditoria == auditoria).ToList();
            foreach (var item in itensAuditoria)
            {
                // Because of the grouping, at most one aggregate matches the item's address and
                // product.
                var coleta = produtosEnderecoEstoques.Where(x => x.IdEnderecoEstoque == item.Produto_Endereco_Estoque.Endereco_Estoque.Id_Endereco_Estoque && x.IdProduto == item.Produto_Endereco_Estoque.Produto.Id_Produto).FirstOrDefault();
                // An expected pair with nothing collected becomes a shortage of the whole expected
                // quantity.
                if (coleta == null)
                {
                    var inconformidadeGeral = new GER_Inconformidade_Geral();
                    inconformidadeGeral.Filial = auditoria.Filial;
                    inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                    inconformidadeGeral.Id_Origem = auditoria.Id_Auditoria;
                    inconformidadeGeral.Data_Geracao = DateTime.Now;
                    inconformidadeGeral.Produto = item.Produto_Endereco_Estoque.Produto;
                    inconformidadeGeral.Inconformidade = config.Inconformidade_Audit_Falta_Produto;
                    inconformidadeGeral.Quantidade = item.Quantidade;
                    inconformidadeGeral.Situacao = Dominio.Enumerados.SituacaoInconformidadeGeral.Aberto;
                    inconformidadeGeral.Tipo = Dominio.Enumerados.TipoInconformidade.Auditoria;
                    sessao.Save(inconformidadeGeral);

                    var inconformidade = new AUD_Auditoria_Inconformidade();
                    inconformidade.Auditoria = auditoria;
                    inconformidade.Inconformidade_Geral = inconformidadeGeral;
                    sessao.Save(inconformidade);
                    continue;
                }
                // Expected above counted gives a shortage of the difference: expected 10 and
                // counted 7 records 3.
                if (item.Quantidade > coleta.Quantidade)
                {
                    var dif = item.Quantidade - coleta.Quantidade;
                    var inconformidadeGeral = new GER_Inconformidade_Geral();
                    inconformidadeGeral.Filial = auditoria.Filial;
                    inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                    inconformidadeGeral.Id_Origem = auditoria.Id_Auditoria;
                    inconformidadeGeral.Data_Geracao = DateTime.Now;
                    inconformidadeGeral.Produto = item.Produto_Endereco_Estoque.Produto;
                    inconformidadeGeral.Inconformidade = config.Inconformidade_Audit_Falta_Produto;
                    inconformidadeGeral.Quantidade = dif;
                    inconformidadeGeral.Situacao = Dominio.Enumerados.SituacaoInconformidadeGeral.Aberto;
                    inconformidadeGeral.Tipo = Dominio.Enumerados.TipoInconformidade.Auditoria;
                    sessao.Save(inconformidadeGeral);

                    var inconformidade = new AUD_Auditoria_Inconformidade();
                    inconformidade.Auditoria = auditoria;
                    inconformidade.Inconformidade_Geral = inconformidadeGeral;
                    sessao.Save(inconformidade);
                    continue;
                }
                // Counted above expected gives a surplus of the difference: expected 10 and
                // counted 12 records 2. Equal quantities fall through all three branches and
                // record nothing.
                if (coleta.Quantidade > item.Quantidade)
                {
                    var dif = coleta.Quantidade - item.Quantidade;
                    var inconformidadeGeral = new GER_Inconformidade_Geral();
                    inconformidadeGeral.Filial = auditoria.Filial;
                    inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                    inconformidadeGeral.Id_Origem = auditoria.Id_Auditoria;
                    inconformidadeGeral.Data_Geracao = DateTime.Now;
                    inconformidadeGeral.Produto = item.Produto_Endereco_Estoque.Produto;
                    inconformidadeGeral.Inconformidade = config.Inconformidade_Audit_Sobra_Produto;
                    inconformidadeGeral.Quantidade = dif;
                    inconformidadeGeral.Situacao = Dominio.Enumerados.SituacaoInconformidadeGeral.Aberto;
                    inconformidadeGeral.Tipo = Dominio.Enumerados.TipoInconformidade.Auditoria;
                    sessao.Save(inconformidadeGeral);

                    var inconformidade = new AUD_Auditoria_Inconformidade();
                    inconformidade.Auditoria = auditoria;
                    inconformidade.Inconformidade_Geral = inconformidadeGeral;
                    sessao.Save(inconformidade);
                    continue;
                }                
            }

            // Collected pairs with no audit item for the same address and product are the ones the
            // first loop never saw. They become not-listed records carrying the whole counted
            // quantity.
            foreach (var coleta in produtosEnderecoEstoques)
            {
                if (itensAuditoria.Any(x => x.Produto_Endereco_Estoque.Endereco_Estoque.Id_Endereco_Estoque == coleta.IdEnderecoEstoque && x.Produto_Endereco_Estoque.Produto.Id_Produto == coleta.IdProduto))
                {
                    continue;
                }

                var inconformidadeGeral = new GER_Inconformidade_Geral();
                inconformidadeGeral.Filial = auditoria.Filial;
                inconformidadeGeral.Usuario_Responsavel = usuarioEncerramento;
                inconformidadeGeral.Id_Origem = auditoria.Id_Auditoria;
                inconformidadeGeral.Data_Geracao = DateTime.Now;
                // The projection carries only the product id, so Load supplies a product reference
                // from that id.
                inconformidadeGeral.Produto = sessao.Load<LGT_Produto>(coleta.IdProduto);
                inconformidadeGeral.Inconformidade = config.Inconformidade_Audit_Produto_Nao_Consta;
                inconformidadeGeral.Quantidade = coleta.Quantidade;
                inconformidadeGeral.Situacao = Dominio.Enumerados.SituacaoInconformidadeGeral.Aberto;
                inconformidadeGeral.Tipo = Dominio.Enumerados.TipoInconformidade.Auditoria;
                sessao.Save(inconformidadeGeral);

                var inconformidade = new AUD_Auditoria_Inconformidade();
                inconformidade.Auditoria = auditoria;
                inconformidade.Inconformidade_Geral = inconformidadeGeral;
                sessao.Save(inconformidade);
            }
        }
    }
}
