using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// An element representing the caller signature for a component export
    /// </summary>
    public sealed class ComponentExportSignature : Content
    {
        /// <summary>
        /// The same name and namespace pair serves writing (XmlElementName) and reading
        /// (XmlParserFactoryMethod), so the two must change together.
        /// </summary>
        private const string ElementName = "CompileSignature";

        private const string ElementNamespace = "http://platform.example/PlatformFramework";

        /// <summary>
        /// ComponentExportSignature constructor.
        /// </summary>
        public ComponentExportSignature(string serializedCompileSignature)
        {
            // Null is rejected, but an empty string is accepted.
            Verifier.VerifyArgumentIsNotNull(serializedCompileSignature, nameof(serializedCompileSignature));
            SerializedCompileSignature = serializedCompileSignature;
        }

        /// <summary>
        /// The XAML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// Creates a <see cref="ComponentExportSignature"/> from the XML format.
        /// </summary>
        /// <param name="elementCreateInfo">Info for creating the new element.</param>
        /// <returns>A new ComponentExportSignature element.</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static ComponentExportSignature CreateCompileSignature(IElementCreateInfo elementCreateInfo)
        {
            // The parser factory starts from an empty placeholder because null would fail
            // verification. The placeholder equals the property symbol's default value, and Init
            // then applies elementCreateInfo.
            var result = new ComponentExportSignature(string.Empty);
            result.Init(elementCreateInfo);
            return result;
        }

        #region Properties

        /// <summary>
        /// The serialized compile signature.
        /// </summary>
        /// <remarks>
        /// Can't serialize directly as a SpecAndQName because SpecAndQName contains a DFIR.Definition, and Definition is currently not conducive to
        /// creation in factory methods (no no-arg constructor, etc.)
        /// </remarks>
        public string SerializedCompileSignature { get; internal set; }

        #endregion

        #region Property Symbols
        /// <summary>
        /// Property symbol for <see cref="SerializedCompileSignature"/>.
        /// </summary>
        public static readonly PropertySymbol SerializedCompileSignaturePropertySymbol = ExposeStaticProperty<ComponentExportSignature>(
            nameof(SerializedCompileSignature),
            obj => obj.SerializedCompileSignature,
            (obj, value) => obj.SerializedCompileSignature = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);
        #endregion
    }
}
