using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Defines how to map a specific reference node event.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class RefnumEventSource : MappingSource
    {
        private const string ElementName = "RefnumEventSource";

        /// <summary>
        /// Returns the XML Element name for the <see cref="RefnumEventSource"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="RefnumEventSource"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static RefnumEventSource Create(IElementCreateInfo elementCreateInfo)
        {
            // Parser entry point for the element named by ElementName in the migration namespace.
            // Initialize must run before the element is returned so the creation info is applied.
            // EventCode is read and written as a hex id and stays 0 when the attribute is absent.
            var element = new RefnumEventSource();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #region Properties

        /// <summary>
        /// The event code that should be mapped
        /// </summary>
        public static readonly PropertySymbol EventCodeSymbol =
            Element.ExposeStaticProperty<RefnumEventSource>(
                "EventCode",
                o => o.EventCode,
                (o, value) => o.EventCode = (int)value,
                PropertySerializerHelpers.CreateSerializerForImmutableType<int>(
                    SerializationHelpers.GenerateIdAsHex,
                    SerializationHelpers.TryParseHexIdFromString),
                0);

        /// <summary>
        /// Gets or sets the event code that should be mapped
        /// </summary>
        public int EventCode { get; set; }
        #endregion

        /// <summary>
        /// Gets the parameters defined for this event.
        /// </summary>
        public IEnumerable<RefnumEventParameterSource> Parameters
        {
            // Filters the child components on each enumeration, so parameters added later show up
            // and non-parameter children are skipped.
            get { return Components.OfType<RefnumEventParameterSource>(); }
        }

        #region IMappingSource members

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch: lets a visitor handle this concrete type without type checks at the
            // call site.
            visitor.VisitRefnumEventSource(this);
        }

        #endregion // IMapppingSource members
    }
}
