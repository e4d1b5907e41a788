using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Export signature for component definition content.
    /// </summary>
    public sealed class ComponentExportSignature : Content
    {
        /// <summary>
        /// The element name.
        /// </summary>
        private const string ElementName = "CompileSignature";

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentExportSignature"/> class.
        /// </summary>
        /// <param name="serializedCompileSignature">The serialized compile signature.</param>
        public ComponentExportSignature(string serializedCompileSignature)
        {
            // Null is rejected but an empty string is accepted. The parser factory below relies on
            // this to start from an empty signature.
            Verifier.VerifyArgumentIsNotNull(serializedCompileSignature, nameof(serializedCompileSignature));
            SerializedCompileSignature = serializedCompileSignature;
        }

        /// <summary>
        /// Gets the name of the XML element.
        /// </summary>
        /// <value>
        /// The name of the XML element.
        /// </value>
        public override XName XmlElementName
        {
            // The namespace must match the one in the XmlParserFactoryMethod attribute below.
            // Otherwise an element written under this name would not map back to
            // CreateCompileSignature when it is read.
            get { return XName.Get(ElementName, "http://www.vendor.example/PlatformFramework"); }
        }

        /// <summary>
        /// Creates with default values.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information.</param>
        /// <returns>Virtual Instrument Export Signature.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/PlatformFramework")]
        public static ComponentExportSignature CreateCompileSignature(IElementCreateInfo elementCreateInfo)
        {
            // The signature starts empty, the same as the property symbol's default. The stored
            // signature is set afterwards through SerializedCompileSignaturePropertySymbol, whose
            // setter lambda can reach the internal setter.
            var compileSignature = new ComponentExportSignature(string.Empty);
            compileSignature.Init(elementCreateInfo);
            return compileSignature;
        }

        /// <summary>
        /// Gets the Serialized Compile Signature
        /// </summary>
        public string SerializedCompileSignature { get; internal set; }

        /// <summary>
        /// Serialized Compile Signature
        /// </summary>
        public static readonly PropertySymbol SerializedCompileSignaturePropertySymbol = Element.ExposeStaticProperty<ComponentExportSignature>(
        nameof(SerializedCompileSignature),
        (obj) => obj.SerializedCompileSignature,
        (obj, value) => obj.SerializedCompileSignature = (string)value,
        PropertySerializers.StringSerializer,
        string.Empty);
    }
}
