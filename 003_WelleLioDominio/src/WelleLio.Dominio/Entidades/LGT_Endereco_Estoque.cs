/*
 * Entity for a stock address at a branch, with a code, a description, a Point number and an
 * optional audit period.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class LGT_Endereco_Estoque
    {
        public virtual Int32 Id_Endereco_Estoque { get; set; }
        public virtual String Codigo { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Int32 Point { get; set; }        
        public virtual PES_Filial Filial { get; set; }
        public virtual Int16? Periodo_Auditoria { get; set; }
    }
}
