using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Implements a simple dictionary that can be serialized and deserialized into/from xml.
    /// </summary>
    /// <typeparam name="TKey">The <see cref="Type"/> to use for the dictionary keys.</typeparam>
    /// <typeparam name="TValue">The <see cref="Type"/> to use for the dictionary values.</typeparam>
    [Serializable]
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used
        /// </summary>
        /// <returns>null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Generates a SerializableDictionary from its XML representation.
        /// </summary>
        /// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> stream from which the SerializableDictionary
        /// is deserialized.
        /// </param>
        public virtual void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Must be read before Read() advances past the element, since an empty dictionary
            // element has no end tag to consume.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each pass consumes one item element with its key and value; the loop stops at the
            // dictionary's closing tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws on a duplicate key, so XML holding the same key twice fails to load
                // rather than keeping the last value.
                Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace between items so the loop test sees the next item or the end
                // element.
                reader.MoveToContent();
            }
            // Consumes the dictionary's own end tag, leaving the reader on whatever follows.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Convert the SerializableDictionary to its XML representation
        /// </summary>
        /// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> stream representing the serialized SerializableDictionary</param>
        public virtual void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Writes only item elements; the caller supplies the enclosing element, as ToString
            // does.
            foreach (TKey key in Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        #endregion

        /// <summary>
        /// Create an XML string representation of a SerializableDictionary
        /// </summary>
        /// <returns>A string containing the XML representation of the SerializableDictionary</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // An empty dictionary yields an empty string instead of an empty element; FromString
            // reads that back as an empty dictionary.
            if (Count > 0)
            {
                using (XmlWriter writer = XmlExtensions.CreateFragmentWriter(builder))
                {
                    writer.WriteStartElement("SerializableDictionary");
                    WriteXml(writer);
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Generate a SerializableDictionary from an XML string
        /// </summary>
        /// <param name="xml">A string containing the SerializableDictionary's XML representation</param>
        /// <returns>A SerializableDictionary deserialized from the XML string.</returns>
        public static SerializableDictionary<TKey, TValue> FromString(string xml)
        {
            SerializableDictionary<TKey, TValue> dictionary = new SerializableDictionary<TKey, TValue>();
            if (xml == string.Empty)
                return dictionary;
            using (StringReader reader = new StringReader(xml))
            {
                XmlReader xmlReader = XmlReader.Create(reader);
                xmlReader.MoveToContent();
                dictionary.ReadXml(xmlReader);
                return dictionary;
            }
        }
    }
}
