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
    /// Defines a mapping from a file path (as seen in a classic VI) to a target.
    /// </summary>
    public class FilePathSource : MappingSource
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute, so the two cannot drift apart.
        /// </summary>
        private const string ElementName = "FilePathSource";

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
        /// <returns>The create <see cref="FilePathSource"/> element.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static FilePathSource Create(IElementCreateInfo elementCreateInfo)
        {
            var source = new FilePathSource();
            source.Initialize(elementCreateInfo);
            return source;
        }

        #endregion

        #region Public User Editable Properties

        /// <summary>
        /// <see cref="PropertySymbol"/> for the FilePath property.
        /// </summary>
        public static readonly PropertySymbol FilePathSymbol =
            ExposeStaticProperty<FilePathSource>(nameof(FilePath), o => o.FilePath,
                (o, value) => o.FilePath = (LVPath)value,
                PropertySerializerHelpers.CreateSerializerForImmutableType<LVPath>(
                    SerializationHelpers.GenerateLVPath, SerializationHelpers.TryParseLVPath));

        /// <summary>
        /// <see cref="PropertySymbol"/> for the VersionRange property.
        /// </summary>
        public static readonly PropertySymbol VersionRangeSymbol =
            ExposeStaticProperty<FilePathSource>(nameof(VersionRange), o => o.VersionRange, (o, value) => o.VersionRange = (VersionRange)value,
                PropertySerializerHelpers.CreateSerializerForImmutableType<VersionRange>(
                    VersionRange.GenerateVersionRange, VersionRange.TryParseVersionRange), VersionRange.None);

        /// <summary>
        /// Gets/Sets the <see cref="LVPath"/> described by this mapping endpoint.
        /// </summary>
        public LVPath FilePath { get; set; }

        /// <summary>
        /// The version number range in which that path and mapping is valid for this source.
        /// </summary>
        public VersionRange VersionRange { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base must run first; VersionRange is set after it so every new or parsed source
            // starts at None rather than null.
            base.Initialize(info);
            // This default matches the one given to VersionRangeSymbol, so a value left at the
            // default matches the registered default.
            VersionRange = VersionRange.None;
        }

        /// <summary>
        /// Adds the extra information about the file source mapping source.
        /// </summary>
        /// <returns>A string with the mapping source information.</returns>
        public override string ToString()
        {
            // The version range is left out of this text, so two sources with the same path but
            // different ranges print the same.
            return
                string.Format(
                    CultureInfo.InvariantCulture,
                    "FilePathSource: {0} -> {1}",
                    FilePath,
                    Target);
        }

        /// <summary>
        /// Accepts a source mapping visitor.
        /// </summary>
        /// <param name="visitor">The visitor to use.</param>
        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch lets the visitor handle file path sources without a type check.
            visitor.VisitFilePathSource(this);
        }

        /// <summary>
        /// The Element refers themselves to a more concise string representation that contains
        /// the element type, and also data distinguishing other elements of the same type.
        /// </summary>
        public override string ShortDescription =>
            string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, FilePath);
    }
}
