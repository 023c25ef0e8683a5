/*
 * Reads and writes one ISerializavel type as an XML file with XmlSerializer. LoadData returns
 * default(T), which is null for classes, when the file is missing. SaveData overwrites any
 * existing file.
 */
using System.IO;
using System.Xml.Serialization;

namespace WelleLio.Framework.XmlParse
{
    public class XmlParseHelper<T> where T : ISerializavel
    {
        public T LoadData(string arquivo)
        {
            if (!File.Exists(arquivo))
                return default(T);

            using (var stream = File.OpenRead(arquivo))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public void SaveData(string arquivo, T dados)
        {
            using (var stream = File.Create(arquivo))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, dados);
            }
        }
    }
}
