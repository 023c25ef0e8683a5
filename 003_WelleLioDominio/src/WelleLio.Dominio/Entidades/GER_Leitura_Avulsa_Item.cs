/*
 * One product read within a GER_Leitura_Avulsa; its code and description are plain strings rather
 * than a product reference, stored with Quantidade, Tempo and the last reading time.
 */
using System;

namespace WelleLio.Dominio.Entidades
{
    public class GER_Leitura_Avulsa_Item : IEntidade
    {
        public virtual int Id_Leitura_Avulsa_Item { get; set; }
        public virtual GER_Leitura_Avulsa Leitura_Avulsa { get; set; }
        public virtual string Codigo_Produto { get; set; }
        public virtual string Descricao_Produto { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual TimeSpan Tempo { get; set; }
        public virtual DateTime Data_Hora_Ultima_Leitura { get; set; }
    }
}
