/*
 * Adds XML serialization to a Dictionary by writing each entry as an item element that holds a key
 * element and a value element, each containing the serialized key or value. ReadXml expects
 * exactly this layout and order. It adds entries without clearing the dictionary first. Statistic
 * stores its per-add-in records in the saved file through this type.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            // IXmlSerializable allows a null schema here; reading and writing do not use it.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            // These serializers are built for the declared types, so AddinStatistic subclass
            // values round-trip only because AddinStatistic lists them with XmlInclude.
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty dictionary element has no end element, so the method returns right after
            // stepping past it; otherwise the loop would consume the parent's following content.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws on a duplicate key, so a file that repeats a key fails to load.
                this.Add(key, value);

                reader.MoveToContent();
                reader.ReadEndElement();
            }

            // Consumes the dictionary's own end element, so the enclosing object reads on from
            // its next member.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer =
                new XmlSerializer(typeof(TKey));

            XmlSerializer valueSerializer =
                new XmlSerializer(typeof(TValue));

            XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops each value from carrying the
            // default xsi and xsd namespace declarations.
            xmlNamespaces.Add(string.Empty, string.Empty);

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item", string.Empty);

                writer.WriteStartElement("key", string.Empty);
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value", string.Empty);
                TValue value = this[key];
                valueSerializer.Serialize(writer, value, xmlNamespaces);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
