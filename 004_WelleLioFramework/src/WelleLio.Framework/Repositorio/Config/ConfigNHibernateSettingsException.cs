/*
 * Message-only exception, thrown when a named database configuration cannot be located.
 */
using System;

namespace WelleLio.Framework.Repositorio.Config
{
    public class ConfigNHibernateSettingsException : Exception
    {
        public ConfigNHibernateSettingsException(string mensagem) : base(mensagem)
        {
        }
    }
}
