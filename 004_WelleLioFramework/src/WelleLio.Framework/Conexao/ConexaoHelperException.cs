/*
 * Exception type that carries only a message string, with no inner exception.
 */
using System;

namespace WelleLio.Framework.Conexao
{
    public class ConexaoHelperException : Exception
    {
        public ConexaoHelperException(string mensagem) : base(mensagem)
        {
        }
    }
}
