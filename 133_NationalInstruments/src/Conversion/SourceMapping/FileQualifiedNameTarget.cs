using System.Globalization;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Mapping target that contains a <see cref="QualifiedName"/>. Currently used for mapping between two VIs.
    /// </summary>
    public class FileQualifiedNameTarget : MappingTarget
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute; renaming breaks existing
        /// mapping files.
        /// </summary>
        private const string ElementName = "FileQualifiedNameTarget";

        /// <summary>
        /// The name of the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        #region XML Parsing

        /// <summary>
        /// <see cref="XmlParserFactoryMethodAttribute">Factory method</see> for creating an instance from an element.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed for element creation.</param>
        /// <returns>A new file qualified name target.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static FileQualifiedNameTarget Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser reaches this factory through its attribute, and the code-side helper
            // below reuses it.
            var target = new FileQualifiedNameTarget();
            target.Initialize(elementCreateInfo);
            return target;
        }

        #endregion

        #region Public User Editable Properties

        /// <summary>
        /// <see cref="PropertySymbol"/> describes the QualifiedName property.
        /// </summary>
        public static readonly PropertySymbol QualifiedNameSymbol =
            ExposeStaticProperty<FileQualifiedNameTarget>(nameof(QualifiedName), o => o.QualifiedName,
                (o, value) => o.QualifiedName = (QualifiedName) value,
                PropertySerializers.ValidatingQualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>
        /// Gets/Sets the <see cref="QualifiedName"/> described by this mapping endpoint.
        /// </summary>
        public QualifiedName QualifiedName { get; set; }

        #endregion

        #region C#

        /// <summary>
        /// Creates a FileQualifiedNameTarget class with specified target name.
        /// </summary>
        /// <param name="targetName">Expected target name from the mapping file</param>
        /// <returns>A new file qualified target.</returns>
        public static FileQualifiedNameTarget CreateFileQualifiedNameTarget(QualifiedName targetName)
        {
            // Goes through the same factory as parsing, using ForNew, so a target built in code
            // gets the same setup as one read from a file.
            var target = Create(ElementCreateInfo.ForNew);
            // Set after Create, because Initialize runs inside Create and must not overwrite this
            // value.
            target.QualifiedName = targetName;
            return target;
        }

        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "File: {0}", QualifiedName);
        }

        /// <summary>
        /// The Element refers themselves to a more concise string representation that contains
        /// the element type, and also data distinguishing other elements of the same type.
        /// </summary>
        public override string ShortDescription =>
            string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, QualifiedName);
    }
}
