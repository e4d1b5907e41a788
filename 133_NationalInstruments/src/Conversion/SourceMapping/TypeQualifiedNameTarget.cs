using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents a target that maps a reference type to another reference or control type.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class TypeQualifiedNameTarget : MappingTarget
    {
        private const string ElementName = "TypeQualifiedNameTarget";

        /// <summary>
        /// Returns the XML Element name for the <see cref="TypeQualifiedNameTarget"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="TypeQualifiedNameTarget"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static TypeQualifiedNameTarget Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TypeQualifiedNameTarget();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Default value is <see cref="RefnumOrTag.Refnum"/>.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            NewTypeKind = RefnumOrTag.Refnum;
        }

        #region Properties

        /// <summary>
        /// The fully qualified name of the type to map to
        /// (e.g. "Test|Test2")
        /// </summary>
        public static readonly PropertySymbol QualifiedNameSymbol =
            Element.ExposeStaticProperty<TypeQualifiedNameTarget>(
                "QualifiedName",
                o => o.QualifiedName,
                (o, value) => o.QualifiedName = (QualifiedName)value,
                PropertySerializers.ValidatingQualifiedNameSerializer,
                QualifiedName.Empty);

        /// <summary>
        /// Gets or sets the fully qualified name of the type to map to
        /// </summary>
        public QualifiedName QualifiedName { get; set; }

        /// <summary>
        /// The kind of type that the <see cref="QualifiedName"/> refers to.
        /// </summary>
        public static readonly PropertySymbol NewTypeKindSymbol =
            Element.ExposeStaticProperty<TypeQualifiedNameTarget>(
                "NewTypeKind",
                o => o.NewTypeKind,
                (o, value) => o.NewTypeKind = (RefnumOrTag)value,
                PropertySerializers.CreateEnumSerializer<RefnumOrTag>(),
                RefnumOrTag.Refnum);

        /// <summary>
        /// Gets or sets the kind of type that the <see cref="QualifiedName"/> refers to.
        /// </summary>
        public RefnumOrTag NewTypeKind { get; set; }

        /// <summary>
        /// Indicates if the <see cref="QualifiedName"/> refers to a static class.
        /// </summary>
        public static readonly PropertySymbol StaticClassSymbol =
            Element.ExposeStaticProperty<TypeQualifiedNameTarget>(
                "StaticClass",
                o => o.StaticClass,
                (o, value) => o.StaticClass = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Indicates if the <see cref="QualifiedName"/> refers to a static class.
        /// </summary>
        public bool StaticClass { get; set; }
        #endregion

        #region Member Functions

        #if !EXTERNAL_RELEASE
        /// <summary>
        /// Helper to give us a string that can be replicated for debugging and baseline testing.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Type: {0}", QualifiedName);
        }
        #endif

        /// <summary>
        /// Gets a string representation of the object used when writing a source file.
        /// </summary>
        public override string ShortDescription
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, QualifiedName); }
        }
        #endregion
    }
}
