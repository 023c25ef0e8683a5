/*
 * Carries a list of RegraInvalida entries as an exception, so a validation run can report every
 * broken rule at once rather than a single message. The message-based constructors turn their text
 * into entries. The protected constructor and GetObjectData keep the list across serialization
 * under one shared key.
 */
using WelleLio.Dominio;
using WelleLio.RegraDeNegocio.Regras;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WelleLio.RegraDeNegocio
{
    [Serializable()]
    public class RegraDeNegocioException : Exception
    {
        /// <summary>
        /// Leaves Inconformidades null, so readers must check it before iterating.
        /// </summary>
        public RegraDeNegocioException()
        {
        }

        public RegraDeNegocioException(IList<RegraInvalida> _inconformidades)
        {
            // Keeps the caller's list object itself, so entries added to that list later still
            // show here. Message stays the base default because no text is passed to Exception.
            Inconformidades = _inconformidades;
        }

        public RegraDeNegocioException(IList<string> _inconformidades)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }

            foreach (var item in _inconformidades)
            {
                Inconformidades.Add(new RegraInvalida(item));
            }

        }

        public RegraDeNegocioException(string message) : base(message)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }

            Inconformidades.Add(new RegraInvalida(message));
        }

        public RegraDeNegocioException(string message, Exception inner) : base(message, inner)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }

            Inconformidades.Add(new RegraInvalida(message));
        }

        public IList<RegraInvalida> Inconformidades { get; set; }

        protected RegraDeNegocioException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Inconformidades = (IList<RegraInvalida>)info.GetValue("Inconformidades", typeof(IList<RegraInvalida>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Inconformidades", Inconformidades);
        }

    }
}
