/*
 * Four validation moments, with default values zero through three.
 */
namespace WelleLio.RegraDeNegocio
{
    public enum TipoDeValidacao
    {
        AoIncluir,
        AoAtualizar,
        AoExcluir,
        AoExecutar
    }
}
