using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Defines how to map a specific reference node property.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    [DebuggerDisplay("PropertyId: {PropertyId}, Target: {Target}")]
    public class RefnumPropertySource : MappingSource
    {
        private const string ElementName = "RefnumPropertySource";

        /// <summary>
        /// Returns the XML Element name for the <see cref="RefnumPropertySource"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="RefnumPropertySource"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static RefnumPropertySource Create(IElementCreateInfo elementCreateInfo)
        {
            // Parser entry point for this element. Initialize must run before use. PropertyId is
            // serialized as a hex id and defaults to 0.
            var element = new RefnumPropertySource();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #region Properties

        /// <summary>
        /// The property id that should be mapped
        /// </summary>
        public static readonly PropertySymbol PropertyIdSymbol =
            Element.ExposeStaticProperty<RefnumPropertySource>(
                "PropertyId",
                o => o.PropertyId,
                (o, value) => o.PropertyId = (int)value,
                PropertySerializerHelpers.CreateSerializerForImmutableType<int>(
                    SerializationHelpers.GenerateIdAsHex,
                    SerializationHelpers.TryParseHexIdFromString),
                0);

        /// <summary>
        /// Gets or sets the property id that should be mapped
        /// </summary>
        public int PropertyId { get; set; }

        /// <summary>
        /// Gets a string representation of the object used when writing a source file.
        /// </summary>
        public override string ShortDescription
        {
            // Built with the invariant culture so the written text does not depend on the machine
            // locale. The id appears in decimal here, e.g. id 26 gives "RefnumPropertySource(26)".
            get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, PropertyId); }
        }

        #endregion

        #region IMappingSource members

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch to the visitor's overload for this concrete type.
            visitor.VisitRefnumPropertySource(this);
        }

        #endregion // IMapppingSource members
    }
}
