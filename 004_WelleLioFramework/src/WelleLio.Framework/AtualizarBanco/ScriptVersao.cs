using System.Collections.Generic;

namespace WelleLio.Framework.AtualizarBanco
{
    /// <summary>
    /// Representa scripts de update do banco de uma determinada versão
    /// </summary>
    public abstract class ScriptVersao
    {
        /// <summary>
        /// Lista de scripts dessa versão. 
        /// Onde é recomendado que esses scritps sejam rodados em uma mesma transação
        /// </summary>
        protected IList<ScriptMV> _scripts;


        /// <summary>
        /// Método para retorna uma lista de scripts de uma determinada versão.
        /// </summary>
        public abstract IList<ScriptMV> RetornaScripts();

        /// <summary>
        /// Versão alteração no banco de dados
        /// </summary>
        public string Versao
        {
            get { return _versao; }
        }
        protected string _versao = string.Empty;

        /// <summary>
        /// Representa um grupo de scripts de uma determinada versão.
        /// </summary>
        public ScriptVersao(string versao)
        {
            _scripts = new List<ScriptMV>();            
            _versao = versao;
        }
    }
}
