/*
 * Declares the empty marker interface that XmlParseHelper<T> requires of T.
 */
namespace WelleLio.Framework.XmlParse
{
    public interface ISerializavel
    {
    }
}
