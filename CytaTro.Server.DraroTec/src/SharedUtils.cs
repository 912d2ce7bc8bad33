/*
 * Turns an XML string into a T using XmlSerializer, with the reader disposed afterwards.
 */
using System.IO;
using System.Xml.Serialization;

namespace CytaTro.Server.DraroTec
{
    public static class SharedUtils
    {
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T) new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
