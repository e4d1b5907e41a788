using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /*This is marked unsealed to make it easier to cross the project boundaries.*/
    /// <summary>
    /// Container of information for dragging and dropping between designers.
    /// </summary>
    public class DragInformation : IXmlSerializable
    {
        #region Fields

        /// <summary>
        /// Every constructor fills this through the XmlElements setter, so it is never null after
        /// construction.
        /// </summary>
        private Collection<string> _xmlElements;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DragInformation"/> class.
        /// </summary>
        public DragInformation() : this(String.Empty, DragAction.None) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragInformation"/> class.
        /// </summary>
        /// <param name="xmlElement">The XML element.</param>
        /// <param name="originatingDesignerIdentifier">The originating designer identifier.</param>
        /// <param name="dragAction">The drag action.</param>
        public DragInformation(string xmlElement, string originatingDesignerIdentifier, DragAction dragAction)
            : this (originatingDesignerIdentifier, dragAction)
        {
            // The single element is added after the chained constructor has set up an empty
            // collection.
            _xmlElements.Add(xmlElement);
        }

        private DragInformation(string originatingDesignerIdentifier, DragAction dragAction)
            : this(new Collection<string>(), originatingDesignerIdentifier, dragAction)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DragInformation"/> class.
        /// </summary>
        /// <param name="xmlElements">The collection of XML elements in the current selection in the source designer.</param>
        /// <param name="originatingDesignerIdentifier">The originating designer identifier.</param>
        /// <param name="dragAction">The drag action.</param>
        public DragInformation(IEnumerable<string> xmlElements, string originatingDesignerIdentifier, DragAction dragAction)
        {
            XmlElements = xmlElements;
            OriginatingDesignerIdentifier = originatingDesignerIdentifier;
            DragAction = dragAction;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets the drag action.
        /// </summary>
        /// <value>The drag action.</value>
        public DragAction DragAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the XML representation of the elements in the current selection in the source designer.
        /// </summary>
        /// <value>The XML elements.</value>
        public IEnumerable<string> XmlElements
        {
            get
            {
                return _xmlElements;
            }
            private set
            {
                if (_xmlElements == null)
                {
                    _xmlElements = new Collection<string>();
                }
                // Clearing first makes assignment replace the current elements instead of
                // appending to them.
                _xmlElements.Clear();
                _xmlElements.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets originating designer identifier.
        /// </summary>
        /// <value>The originating designer identifier.</value>
        /// <remarks>
        /// This is for future support of multiple independent designers within the document tab.
        /// </remarks>
        public string OriginatingDesignerIdentifier
        {
            get;
            private set;
        }

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, 
        /// you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the 
        /// <see cref="XmlSchemaProviderAttribute"/> to the class.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            string dragAction = reader.GetAttribute("DragAction");
            // Parsed case-insensitively, so it accepts the name that WriteXml produces with
            // DragAction.ToString().
            DragAction = (DragAction)Enum.Parse(typeof(DragAction), dragAction, true);

            string originatingDesignerIdentifier = reader.GetAttribute("OriginatingDesignerIdentifier");
            OriginatingDesignerIdentifier = originatingDesignerIdentifier;

            Collection<string> xmlElements = new Collection<string>();
            // Attributes must be read before this call, which moves past the wrapper's start
            // element.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            // Each XmlElement wrapper must hold exactly one node, read back whole with
            // ReadOuterXml; a second node makes ReadEndElement throw.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("XmlElement");
                xmlElements.Add(reader.ReadOuterXml());
                reader.ReadEndElement();
            }
            XmlElements = xmlElements;
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("DragAction", DragAction.ToString());
            writer.WriteAttributeString("OriginatingDesignerIdentifier", OriginatingDesignerIdentifier);
            foreach (string xmlElement in XmlElements)
            {
                writer.WriteStartElement("XmlElement");
                // Written raw without escaping, so each string must already be well-formed XML for
                // ReadXml to parse it back.
                writer.WriteRaw(xmlElement);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Extracts the drag information from the specified data object.
        /// </summary>
        /// <param name="iDataObject">The data object.</param>
        /// <returns>The drag information that was contained in the data object.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "i", Justification = "TODO")]
        public static DragInformation ExtractDragInformation(IDataObject iDataObject)
        {
            DragInformation dragInformation = null;
            // The PersistentObject format wins; the string format is parsed only when it is
            // absent. Returns null when neither is present.
            if (iDataObject.GetDataPresent("PersistentObject"))
            {
                dragInformation = iDataObject.GetData("PersistentObject") as DragInformation;
            }
            else if (iDataObject.GetDataPresent("System.String"))
            {
                string dataAsString = iDataObject.GetData("System.String") as string;
                XmlSerializer dragInformationSerializer = new XmlSerializer(typeof(DragInformation));

                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.IgnoreWhitespace = true;

                StringReader stringReader = new StringReader(dataAsString);
                try
                {
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
                    {
                        // From here the XmlReader holds the string reader, so the finally block
                        // disposes it only when XmlReader.Create threw.
                        stringReader = null;
                        try
                        {
                            // Text that is not a serialized DragInformation is still accepted as
                            // arbitrary XML and turned into a placement.
                            if (dragInformationSerializer.CanDeserialize(xmlReader))
                            {
                                dragInformation = dragInformationSerializer.Deserialize(xmlReader) as DragInformation;
                            }
                            else
                            {
                                dragInformation = TryGenerateDragInformation(xmlReader);
                            }
                        }
                        catch (XmlException)
                        {
                            // Malformed XML yields null.
                            return null;
                        }
                        catch (InvalidOperationException)
                        {
                            // Drag information with missing or malformed content yields null.
                            return null;
                        }
                    }
                }
                finally
                {
                    if (stringReader != null)
                    {
                        stringReader.Dispose();
                    }
                }
            }

            return dragInformation;
        }

        /// <summary>
        /// Attempts to create drag information from arbitrary xml.
        /// </summary>
        /// <param name="xmlReader">An <see cref="XmlReader"/> that contains the xml to turn into drag information.</param>
        /// <returns>The resultant <see cref="DragInformation"/>.</returns>
        private static DragInformation TryGenerateDragInformation(XmlReader xmlReader)
        {
            DragInformation dragInformation = new DragInformation();
            // Arbitrary XML always becomes a placement drag with a single element.
            dragInformation.DragAction = DragAction.Placement;

            // Matched by local name only, ignoring prefix, namespace and case, so an existing
            // MergeScript root is kept as it is.
            if (xmlReader.LocalName.Equals("MergeScript", StringComparison.OrdinalIgnoreCase))
            {
                dragInformation._xmlElements.Add(xmlReader.ReadOuterXml());
            }
            else
            {
                // Any other root is wrapped: "<Foo/>" becomes "<sdk:MergeScript
                // ...><Foo/></sdk:MergeScript>". Only the current root element is read.
                string ddMergeScript = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                    @"<sdk:MergeScript xmlns:sdk=""http://www.schemas.example/SourceModel.xsd"">{0}</sdk:MergeScript>",
                    xmlReader.ReadOuterXml());

                dragInformation._xmlElements.Add(ddMergeScript);
            }

            return dragInformation;
        }

        /// <summary>
        /// Generates a string representation of the element collection.
        /// </summary>
        /// <returns>A string representation of the element collection contained in the drag information.</returns>
        public string GenerateSerializedElements()
        {
            // Elements are joined with no separator, so "<a/>" and "<b/>" give "<a/><b/>", which
            // is not a single XML document.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                foreach (string serializedElement in _xmlElements)
                {
                    UTF8Encoding utf8encoding = new UTF8Encoding();
                    byte[] bytes = utf8encoding.GetBytes(serializedElement);
                    memoryStream.Write(bytes, 0, bytes.Length);
                }

                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                StreamReader streamReader = new StreamReader(memoryStream);
                string read = streamReader.ReadToEnd();
                return read;
            }
        }
        #endregion
    }
}
