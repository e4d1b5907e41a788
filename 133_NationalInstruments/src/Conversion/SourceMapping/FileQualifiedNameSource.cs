using System.Globalization;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// File qualified name mapping source.
    /// </summary>
    public class FileQualifiedNameSource : MappingSource
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute; renaming breaks existing
        /// mapping files.
        /// </summary>
        private const string ElementName = "FileQualifiedNameSource";

        /// <summary>
        /// The name of the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        #region XML Parsing

        /// <summary>
        /// <see cref="XmlParserFactoryMethodAttribute">Factory method</see> for creating an instance from an element.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed for element creation.</param>
        /// <returns>A new file qualified name source.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static FileQualifiedNameSource Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed instances are built here and set up through Initialize before the parser
            // fills in their properties.
            var source = new FileQualifiedNameSource();
            source.Initialize(elementCreateInfo);
            return source;
        }

        #endregion

        #region Public User Editable Properties

        /// <summary>
        /// <see cref="PropertySymbol"/> describes the QualifiedName property.
        /// </summary>
        public static readonly PropertySymbol QualifiedNameSymbol =
            ExposeStaticProperty<FileQualifiedNameSource>(nameof(QualifiedName), o => o.QualifiedName,
                (o, value) => o.QualifiedName = (QualifiedName)value,
                PropertySerializers.ValidatingQualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>
        /// Gets/Sets the <see cref="QualifiedName"/> described by this mapping endpoint.
        /// </summary>
        public QualifiedName QualifiedName { get; set; }

        #endregion

        /// <summary>
        /// Adds the extra information about the file source mapping source.
        /// </summary>
        /// <returns>A string with the mapping source information.</returns>
        public override string ToString()
        {
            // Invariant culture keeps the text the same on every machine, whatever the locale.
            return string.Format(CultureInfo.InvariantCulture, "FileQualifiedNameSource: {0} -> {1}", QualifiedName,
                Target);
        }

        /// <summary>
        /// Accepts a source mapping visitor.
        /// </summary>
        /// <param name="visitor">The visitor to use.</param>
        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch lets the visitor handle qualified name sources without a type check.
            visitor.VisitFileQualifiedNameSource(this);
        }

        /// <summary>
        /// The Element refers themselves to a more concise string representation that contains
        /// the element type, and also data distinguishing other elements of the same type.
        /// </summary>
        public override string ShortDescription =>
            string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, QualifiedName);
    }
}
