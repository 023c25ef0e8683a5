using WelleLio.Dominio;
using WelleLio.Dominio.Entidades;
using WelleLio.RegraDeNegocio.Regras;
using System;
using System.Collections.Generic;

namespace WelleLio.RegraDeNegocio
{
    /// <summary>
    /// Maps an entity type to its business-rule class; callers pass the shared list of
    /// inconformidades the rule fills.
    /// </summary>
    public class RegraDeNegocioFactory
    {
        /// <summary>
		/// Cria uma instância da regra de negócio de acordo com a entidade passada por parâmetro.<br/>
		/// </summary>
		/// <param name="tipo">Type. Tipo de entidade de negócio</param>
		/// <param name="entidade">IEntidade. Entidade manipulada</param>
		/// <param name="tipoDeValidacao">TipoDeValidacao. Momento da validação</param>
		/// <param name="inconformidades">IList(RegraInvalida) - lista de inconformidades</param>
		/// <returns><section><remarks>EntidadeRN de referência da classe de regra. <br/> Dependendo da classe de negócio passada, a instância retornada será diferente. <br/> Em caso de regra não encontrada, retorna NULO.</remarks></section></returns>
		public EntidadeRN CriarRegra(Type tipo, IEntidade entidade, TipoDeValidacao tipoDeValidacao, IList<RegraInvalida> inconformidades)
        {
            // IsAssignableFrom makes subclasses of EXP_Expedicao_Coleta get the same rule. It is
            // the only mapped type, so every other type falls through to null and callers must
            // check.
            if (typeof(EXP_Expedicao_Coleta).IsAssignableFrom(tipo))
            {
                return new EXP_Expedicao_ColetaRN(entidade, tipoDeValidacao, inconformidades);
            }

            return null;
        }
    }
}
