using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Replacement to path of a compatibility vi (in class) from its original path.    
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ShortDescription}")]
    public class CompatibilityVIPathTarget : MappingTarget
    {
        /// <summary>
        /// Used by both XmlElementName and the factory attribute so this element round-trips.
        /// </summary>
        private const string ElementName = "CompatibilityVIPathTarget";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a compatibility vi Target for property item.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of CompatibilityVIPathTarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static CompatibilityVIPathTarget Create(IElementCreateInfo elementCreateInfo)
        {
            CompatibilityVIPathTarget target = new CompatibilityVIPathTarget();
            // Initialize parses Path through the LVPath serializer; it stays null when absent.
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets the vi path.
        /// </summary>
        public LVPath Path { get; set; }

        /// <inheritdoc/>
        public override string ShortDescription
        {
            get
            {
                // Invariant culture keeps this debugger text the same on every locale.
                return string.Format(CultureInfo.InvariantCulture,
                    "{0}({1})", XmlElementName.LocalName, Path);
            }
        }

        /// <summary>
        /// Path symbol.
        /// </summary>
        public static readonly PropertySymbol PathSymbol = Element.ExposeStaticProperty<CompatibilityVIPathTarget>(
            "Path",
            o => o.Path,
            (o, value) => o.Path = (LVPath)value,
            PropertySerializerHelpers.CreateSerializerForImmutableType<LVPath>(
                SerializationHelpers.GenerateLVPath,
                SerializationHelpers.TryParseLVPath),
            null);

    }
    
}
