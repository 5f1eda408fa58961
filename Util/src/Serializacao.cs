/*
 * Serializes an object into a new XmlDocument with XmlSerializer, using the object's runtime type.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Util
{
    public static class Serializacao
    {
        public static XmlDocument Serialize(object objeto)
        {
            var documento = new XmlDocument();
            // The written nodes are added to the document when this writer is closed, which is why
            // the return comes after the using block.
            using (var escritor = documento.CreateNavigator().AppendChild())
            {
                new XmlSerializer(objeto.GetType()).Serialize(escritor, objeto);
            }
            return documento;
        }
    }
}
