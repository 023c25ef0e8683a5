/*
 * Validates an IEntidade according to the TipoDeValidacao given at construction. Validar runs the
 * matching per-operation method and then returns the base class's _inconformidades list, which the
 * constructor passes to the base class along with the entity. Callers read rule violations from
 * that returned list.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using System.Collections.Generic;

namespace WelleLio.RegraDeNegocio.Regras.Auditoria
{
    public class AUD_Auditoria_ColetaRN : EntidadeRN
    {
        public AUD_Auditoria_ColetaRN(IEntidade entidade, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(entidade, tipoVal, inconformidades) { }

        public override IList<RegraInvalida> Validar()
        {
            // Any TipoDeValidacao value outside these three cases matches nothing, and the list is
            // returned unchanged.
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir: this.ValidarAoIncluir(); break;
                case TipoDeValidacao.AoAtualizar: this.ValidarAoAtualizar(); break;
                case TipoDeValidacao.AoExcluir: this.ValidarAoExcluir(); break;
            }

            return this._inconformidades;
        }

        public void ValidarAoIncluir()
        {
            RepositorioFactory<IEntidade>.CriarRepositorio();
        }

        public void ValidarAoAtualizar() { }

        public void ValidarAoExcluir() { }

        /// <summary>
        /// Being static, it needs no entity or instance; it builds a repository and returns false.
        /// </summary>
        public static bool ValidarColeta()
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            
            return false;
        }
    }
}
