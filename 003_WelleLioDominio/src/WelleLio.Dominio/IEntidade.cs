/*
 * Declares the empty marker interface that IRepositorio<T> requires of T.
 */
namespace WelleLio.Dominio
{
    public interface IEntidade
    {
    }
}
