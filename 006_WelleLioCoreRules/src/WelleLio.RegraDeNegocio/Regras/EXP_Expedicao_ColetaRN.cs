/*
 * Applies the rules for EXP_Expedicao_Coleta entities. Validar picks a check from the validation
 * moment given at construction, and that check appends RegraInvalida entries to the list shared
 * with the caller. The same list is then returned. Only inclusion adds anything; the update and
 * delete checks add no entries.
 */
using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.Framework.Repositorio;
using WelleLio.RegraDeNegocio;
using System.Collections.Generic;

namespace WelleLio.RegraDeNegocio.Regras
{
    public class EXP_Expedicao_ColetaRN : EntidadeRN
    {
        public EXP_Expedicao_ColetaRN(IEntidade entidade, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(entidade, tipoVal, inconformidades) { }

        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;

                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;

                case TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
            }

            return _inconformidades;
        }

        public void ValidarAoIncluir()
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

            // Needs the entity to be an EXP_Expedicao_Coleta, as RegraDeNegocioFactory ensures;
            // otherwise the cast yields null and the next line throws. Both checks run, so a
            // coleta missing both values gets two entries.
            EXP_Expedicao_Coleta coleta = _entidade as EXP_Expedicao_Coleta;

            if (coleta.Expedicao == null)
            {
                _inconformidades.Add(new RegraInvalida("Conferência de expedição inválida"));
            }

            if (coleta.Produto == null)
            {
                _inconformidades.Add(new RegraInvalida("Produto inválido"));
            }
        }

        public void ValidarAoAtualizar()
        {
        }

        public void ValidarAoExcluir()
        {
        }
    }
}
