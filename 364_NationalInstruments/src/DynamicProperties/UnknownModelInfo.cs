using System;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Stores unknown model information.
    /// </summary>
    public class UnknownModelInfo
    {
        /// <summary>
        /// Returns if the object passed to this method is equal to the current instance of Unknown Model Info.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Equal either by reference or when the original name, namespace and element name all
            // match.
            UnknownModelInfo item = obj as UnknownModelInfo;
            if (item == null) return false;
            return base.Equals(obj) || ((item.OriginalName == this.OriginalName) &&
                (item.XNamespace == this.XNamespace) && (item.XmlElementName == this.XmlElementName));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Throws if OriginalName or XNamespace is null, so both should be set before the
            // instance is used as a dictionary or set key.
            return OriginalName.GetHashCode() + XNamespace.GetHashCode() + XmlElementName.GetHashCode();
        }

        /// <summary>
        /// Gets the original name of the unknown model element.
        /// </summary>
        public XName OriginalName
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets the original name from the XML reader.
        /// Makes no assuptions about the state of the xmlreader.
        /// </summary>
        /// <param name="reader"></param>
        public void SetOriginalName(XmlReader reader)
        {
            // Reads only the reader's current node name and namespace URI, so the reader should be
            // positioned on the unknown element.
            OriginalName = XName.Get(reader.LocalName, reader.NamespaceURI);
        }

        /// <summary>
        /// Gets or sets the XML namespace of the unknown model element.
        /// </summary>
        public XNamespace XNamespace
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the element name to use when writing this element back to XML.
        /// </summary>
        public XName XmlElementName
        {
            get
            {
                // Writing back uses the name exactly as it was read, so an unknown element
                // round-trips under its original name.
                return OriginalName;
            }
        }
    }
}
