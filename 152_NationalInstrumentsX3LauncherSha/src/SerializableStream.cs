using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// A subclass of Memory stream that can be xml serialized.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class SerializableStream : MemoryStream, IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableStream"/> class.
        /// </summary>
        public SerializableStream()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableStream"/> class based on the specified byte array.
        /// </summary>
        /// <param name="buffer">An array of unsigned bytes from which to create the current stream.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="buffer"/> is null.
        /// </exception>
        public SerializableStream(byte[] buffer)
            : base(buffer)
        {
        }

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="XmlSchemaProviderAttribute"/> to the class.
        /// </summary>
        /// <returns>
        /// An <see cref="System.Xml.Schema.XmlSchema"/> that describes the XML representation of the object that is produced by the <see cref="System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method and consumed by the <see cref="System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable implementers return null here; any custom schema would be supplied
            // through XmlSchemaProviderAttribute instead.
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            // Rewinding and truncating first ensures that bytes already in the stream never
            // survive past the end of shorter incoming data.
            Position = 0;
            SetLength(0);
            // This consumes the whole element and advances the reader past it. An empty element
            // gives an empty string, which decodes to zero bytes and leaves the stream empty.
            string result = reader.ReadElementContentAsString();
            // Text that is not valid Base64 throws FormatException here, after the stream has
            // already been emptied.
            byte[] bytes = Convert.FromBase64String(result);
            Write(bytes, 0, bytes.Length);
            // Rewound so a consumer reads the decoded bytes from the start rather than from the
            // end of the write.
            Position = 0;
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            // ToArray copies the full contents no matter where Position is, so a partly read
            // stream still serializes completely.
            byte[] bytes = ToArray();
            // Only the element content is written here; the XmlSerializer writes the surrounding
            // start and end tags.
            writer.WriteBase64(bytes, 0, bytes.Length);
        }
    }
}
