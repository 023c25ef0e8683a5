/*
 * Base for per-entity rule classes: it stores the entity, the validation moment and the caller's
 * inconformity list, which subclasses append to in Validar and return as the result.
 */
using WelleLio.Dominio;
using WelleLio.RegraDeNegocio;
using System.Collections.Generic;

namespace WelleLio.RegraDeNegocio.Regras
{
    public abstract class EntidadeRN
    {
        protected TipoDeValidacao _tipoDeValidacao;
        protected IEntidade _entidade;
        protected IList<RegraInvalida> _inconformidades;

        public EntidadeRN(IEntidade entidade, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
        {
            _entidade = entidade;
            _tipoDeValidacao = tipoVal;
            _inconformidades = inconformidades;
        }

        public abstract IList<RegraInvalida> Validar();
    }
}
