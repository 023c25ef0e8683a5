/*
 * Entity for a nonconformity with a description, an integration code and a kind from the
 * TipoInconformidade enum, which the static using brings in.
 */
using static WelleLio.Dominio.Enumerados;
using System;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Inconformidade : IEntidade
    {
        public virtual int Id_Inconformidade { get; set; }
        public virtual string Descricao { get; set; }
        public virtual String Codigo_Integracao { get; set; }
        public virtual TipoInconformidade Tipo { get; set; }
    }
}
