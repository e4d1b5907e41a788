using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Defines a mapping from a wizard name path to a target.
    /// </summary>
    public class ExpressNodeSource : MappingSource
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute; changing it renames the
        /// element in every mapping file that uses it.
        /// </summary>
        private const string ElementName = "ExpressNodeSource";

        /// <summary>
        /// Gets the name of this element as it is stored in the mapping file XML.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        #region XML Parsing

        /// <summary>
        /// A static factory method to create a new element. This <see cref="XmlParserFactoryMethodAttribute"/> tells
        /// the serializer infrastructure how to load this element type from its serialized form in the mapping file
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the element.</param>
        /// <returns>The create <see cref="ExpressNodeSource"/> element.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static ExpressNodeSource Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser calls this factory, found by the attribute, instead of a constructor, so
            // setup happens through Initialize.
            var source = new ExpressNodeSource();
            source.Initialize(elementCreateInfo);
            return source;
        }

        #endregion

        #region Public User Editable Properties

        /// <summary>
        /// <see cref="PropertySymbol"/> for the WizardPath property.
        /// </summary>
        public static readonly PropertySymbol WizardPathSymbol =
            ExposeStaticProperty<ExpressNodeSource>(nameof(WizardPath), o => o.WizardPath,
                (o, value) => o.WizardPath = (LVPath)value,
                PropertySerializerHelpers.CreateSerializerForImmutableType<LVPath>(
                    SerializationHelpers.GenerateLVPath, SerializationHelpers.TryParseLVPath));

        /// <summary>
        /// Gets/Sets the <see cref="LVPath"/> described by this mapping endpoint.
        /// </summary>
        public LVPath WizardPath { get; set; }

        #endregion

        /// <summary>
        /// Adds the extra information about the wizard path source mapping source.
        /// </summary>
        /// <returns>A string with the mapping source information.</returns>
        public override string ToString()
        {
            // Invariant culture keeps this text the same on every machine, whatever the user's
            // locale.
            return string.Format(CultureInfo.InvariantCulture, "ExpressNodeSource: {0} -> {1}", WizardPath, Target);
        }

        /// <summary>
        /// Accepts a source mapping visitor.
        /// </summary>
        /// <param name="visitor">The visitor to use.</param>
        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch: the visitor gets the concrete source type without a type check at
            // the call site.
            visitor.VisitExpressNodeSource(this);
        }

        /// <summary>
        /// The Element refers themselves to a more concise string representation that contains
        /// the element type, and also data distinguishing other elements of the same type.
        /// </summary>
        public override string ShortDescription =>
            string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, WizardPath);
    }
}
