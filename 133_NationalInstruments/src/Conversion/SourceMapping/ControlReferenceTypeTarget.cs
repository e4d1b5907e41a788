using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// A target that specifies a type to use for a .NET reference.
    /// </summary>
    public class ControlReferenceTypeTarget : MappingTarget
    {
        /// <summary>
        /// Name of the XML element.
        /// </summary>
        private const string ElementName = "ControlReferenceTypeTarget";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must match the namespace in the factory attribute so saved targets reload as this
            // type.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a control reference type target from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of ControlReferenceTypeTarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static ControlReferenceTypeTarget Create(IElementCreateInfo elementCreateInfo)
        {
            ControlReferenceTypeTarget target = new ControlReferenceTypeTarget();
            // Initialize applies TypeName from the creation info; TypeName stays null when the
            // attribute is absent.
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets the name of the CLR type.
        /// </summary>
        public string TypeName { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Invariant culture keeps the text identical across machine locales; a null TypeName
            // formats as empty.
            return string.Format(CultureInfo.InvariantCulture, "Type: {0}", TypeName);
        }

        /// <inheritdoc/>
        public override string ShortDescription
        {
            // Example: a TypeName of System.String gives
            // "ControlReferenceTypeTarget(System.String)".
            get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, TypeName); }
        }

        /// <summary>
        /// TypeNameSymbol
        /// </summary>
        public static readonly PropertySymbol TypeNameSymbol = Element.ExposeStaticProperty<ControlReferenceTypeTarget>(
            "TypeName",
            o => o.TypeName,
            (o, value) => o.TypeName = (string)value,
            PropertySerializers.StringSerializer,
            null);
    }
}
