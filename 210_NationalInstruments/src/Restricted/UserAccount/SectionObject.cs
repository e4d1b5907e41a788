using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace NationalInstruments.Restricted.UserAccount
{
    /// <summary>
    /// Represents an application section in credentials store XML file.
    /// </summary>
    [XmlRoot(ElementName = "Client")]
    public class SectionObject : IXmlSerializable
    {
        /// <summary>
        /// Name of the application section, it should be unique within a credentials store.
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// Get the Xml schema.
        /// </summary>
        /// <returns>XmlSchema</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Insert the credential (key-value pair) into this object.
        /// </summary>
        /// <param name="key">Name of the credential.</param>
        /// <param name="value">Value of the credential.</param>
        /// <param name="pubicCategory">Identify the credential is public or private.</param>
        public void Insert(string key, string value, bool pubicCategory)
        {
            if (pubicCategory)
            {
                if (_keyValueProtected == null)
                {
                    _keyValueProtected = new Dictionary<string, string>();
                }

                _keyValueProtected[key] = value;
            }
            else
            {
                if (_keyValuePrivate == null)
                {
                    _keyValuePrivate = new Dictionary<string, string>();
                }

                _keyValuePrivate[key] = value;
            }
        }

        /// <summary>
        /// Get the value of a credential from the application section.
        /// </summary>
        /// <param name="key">Name of the credential.</param>
        /// <param name="pubicCategory">Identify the credential is public or private.</param>
        /// <returns>The value of the credential.</returns>
        public string GetValue(string key, bool pubicCategory)
        {
            var storage = pubicCategory ? _keyValueProtected : _keyValuePrivate;
            if (storage == null)
            {
                return null;
            }

            return storage.ContainsKey(key) ? storage[key] : null;
        }

        /// <summary>
        /// Read from XmlReader.
        /// </summary>
        /// <param name="reader">An XmlReader instance.</param>
        public void ReadXml(XmlReader reader)
        {
            // A missing Name attribute gives an empty section name.
            SectionName = reader.MoveToAttribute(NameAttribute) ? reader.Value : string.Empty;
            reader.MoveToElement();

            // An empty Client element has no credential groups.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Any Items group not marked Private, including one with no Category attribute, is
                // read as public.
                var privateCategory = reader.MoveToAttribute(CategoryAttribute) && reader.Value == CategoryPrivate;
                reader.MoveToElement();
                // ReadStartElement checks the element name, so an unexpected child element throws
                // and fails the whole load.
                reader.ReadStartElement(ItemsElement);

                Dictionary<string, string> kDictionary;
                if (privateCategory)
                {
                    if (_keyValuePrivate == null)
                    {
                        _keyValuePrivate = new Dictionary<string, string>();
                    }

                    kDictionary = _keyValuePrivate;
                }
                else
                {
                    if (_keyValueProtected == null)
                    {
                        _keyValueProtected = new Dictionary<string, string>();
                    }

                    kDictionary = _keyValueProtected;
                }

                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    var key = reader.MoveToAttribute(NameAttribute) ? reader.Value : string.Empty;
                    reader.MoveToElement();

                    string value = string.Empty;
                    // An empty Item element gives an empty value; ReadStartElement consumes the
                    // self-closed tag either way.
                    if (!reader.IsEmptyElement)
                    {
                        reader.ReadStartElement(ItemElement);
                        value = reader.ReadString();
                        reader.ReadEndElement();
                    }
                    else
                    {
                        reader.ReadStartElement(ItemElement);
                    }

                    // Dictionary.Add throws on a repeated Name within one group, which makes Load
                    // fall back to an empty store.
                    kDictionary.Add(key, value);
                    reader.MoveToContent();
                }

                reader.ReadEndElement();
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Write the data to the XmlWriter.
        /// </summary>
        /// <param name="writer">An XmlWriter instance.</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(NameAttribute, SectionName);
            if (_keyValuePrivate != null)
            {
                writer.WriteStartElement(ItemsElement);
                writer.WriteAttributeString(CategoryAttribute, CategoryPrivate);
                foreach (var kvp in _keyValuePrivate)
                {
                    writer.WriteStartElement(ItemElement);
                    writer.WriteAttributeString(NameAttribute, kvp.Key);
                    writer.WriteString(kvp.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            if (_keyValueProtected != null)
            {
                writer.WriteStartElement(ItemsElement);
                writer.WriteAttributeString(CategoryAttribute, CategoryPublic);
                foreach (var kvp in _keyValueProtected)
                {
                    writer.WriteStartElement(ItemElement);
                    writer.WriteAttributeString(NameAttribute, kvp.Key);
                    writer.WriteString(kvp.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        private const string CategoryAttribute = "Category";
        private const string CategoryPublic = "Public";
        private const string CategoryPrivate = "Private";
        private const string NameAttribute = "Name";
        private const string ItemsElement = "Items";
        private const string ItemElement = "Item";

        private Dictionary<string, string> _keyValuePrivate;
        private Dictionary<string, string> _keyValueProtected;
    }
} // namespace NationalInstruments.Restricted.UserAccount
