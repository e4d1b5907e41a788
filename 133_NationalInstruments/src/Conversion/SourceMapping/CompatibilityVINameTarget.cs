using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Replacement to name of a compatibility vi from its original name.    
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ShortDescription}")]
    public class CompatibilityVINameTarget : MappingTarget
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute; keep them identical.
        /// </summary>
        private const string ElementName = "CompatibilityVINameTarget";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a compatibility vi target for property item.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of CompatibilityVINameTarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static CompatibilityVINameTarget Create(IElementCreateInfo elementCreateInfo)
        {
            CompatibilityVINameTarget target = new CompatibilityVINameTarget();
            // Initialize sets QualifiedName; an absent value leaves QualifiedName.Empty.
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets the vi name.
        /// </summary>
        public Core.QualifiedName QualifiedName { get; set; }

        /// <inheritdoc/>
        public override string ShortDescription
        {
            // Invariant culture keeps this debugger text stable across locales.
            get { return string.Format(CultureInfo.InvariantCulture,
                "{0}({1})", XmlElementName.LocalName, QualifiedName); }
        }

        /// <summary>
        /// QualifiedName symbol.
        /// </summary>
        public static readonly PropertySymbol QualifiedNameSymbol = Element.ExposeStaticProperty<CompatibilityVINameTarget>(
            "QualifiedName",
            o => o.QualifiedName,
            (o, value) => o.QualifiedName = (Core.QualifiedName)value,
            PropertySerializers.ValidatingQualifiedNameSerializer, Core.QualifiedName.Empty);

    }
}
