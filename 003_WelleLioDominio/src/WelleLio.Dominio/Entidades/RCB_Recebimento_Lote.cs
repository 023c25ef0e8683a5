/*
 * A lot within a receiving, with a code, an open flag and a user. Collections and nonconformity
 * links point to lots.
 */
namespace WelleLio.Dominio.Entidades
{
    public class RCB_Recebimento_Lote : IEntidade
    { 
        public virtual int Id_Recebimento_Lote { get; set; }
        public virtual RCB_Recebimento Recebimento { get; set; }
        public virtual string Codigo { get; set; }
        public virtual bool Aberto { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
    }
}
