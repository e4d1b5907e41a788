using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Defines how to map a specific reference node.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class RefnumTypeSource : MappingSource
    {
        private const string ElementName = "RefnumTypeSource";

        /// <summary>
        /// Returns the XML Element name for the <see cref="RefnumTypeSource"/> based on the XML namespace
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="RefnumTypeSource"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static RefnumTypeSource Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new RefnumTypeSource();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #region Properties

        ///<summary>
        /// The fully qualified name of the reference type that should be mapped
        /// (e.g. "LV/VI Server/Application")
        ///</summary>
        public static readonly PropertySymbol QualifiedNameSymbol =
            Element.ExposeStaticProperty<RefnumTypeSource>(
                "QualifiedName",
                o => o.QualifiedName,
                (o, value) => o.QualifiedName = (QualifiedName)value,
                PropertySerializers.ValidatingQualifiedNameSerializer,
                QualifiedName.Empty);

        /// <summary>
        /// Gets or sets the fully qualified name of the reference type that should be mapped
        /// (e.g. "LV/VI Server/Application")
        ///</summary>
        public QualifiedName QualifiedName { get; set; }

        /// <summary>
        /// The fully qualified name of the parent reference type, or empty if 
        /// this type isn't a child type.
        /// </summary>
        public static readonly PropertySymbol ParentTypeQualifiedNameSymbol =
            Element.ExposeStaticProperty<RefnumTypeSource>(
                "ParentTypeQualifiedName",
                o => o.ParentTypeQualifiedName,
                (o, value) => o.ParentTypeQualifiedName = (QualifiedName)value,
                PropertySerializers.ValidatingQualifiedNameSerializer,
                QualifiedName.Empty);

        /// <summary>
        /// Gets or sets the fully qualified name of the parent reference type, 
        /// or empty if this type isn't a child type.
        /// </summary>
        public QualifiedName ParentTypeQualifiedName { get; set; }

        #endregion

        /// <summary>
        /// Gets the properties defined for this reference type.
        /// </summary>
        public IEnumerable<RefnumPropertySource> Properties
        {
            get { return Components.OfType<RefnumPropertySource>(); }
        }

        /// <summary>
        /// Gets the events defined for this reference type.
        /// </summary>
        public IEnumerable<RefnumEventSource> Events
        {
            get { return Components.OfType<RefnumEventSource>(); }
        }

        /// <summary>
        /// Gets the methods defined for this reference type.
        /// </summary>
        public IEnumerable<RefnumMethodSource> Methods
        {
            get { return Components.OfType<RefnumMethodSource>(); }
        }

        /// <summary>
        /// Adds the property for this reference type.
        /// </summary>
        public void AddProperty(RefnumPropertySource property)
        {
            if (property != null)
            {
                AddComponent(property);
            }
        }

        /// <summary>
        /// Returns the mapping for the "Instance" property created using the legacy convention
        /// that the type didn't have an explicit mapping.
        /// </summary>
        public RefnumPropertySource OldInstanceProperty
        {
            get
            {
                return Properties.FirstOrDefault(property => property.Target is InstanceInTerminalTarget);
            }
        }

        #region IMappingSource members

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            visitor.VisitRefnumTypeSource(this);
        }

        #endregion // IMapppingSource members

        #region Overrides

        #if !EXTERNAL_RELEASE
        /// <summary>
        /// Helper to give us a string that can be replicated for debugging and baseline testing.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RefnumTypeSource: {0} -> {1}",
                QualifiedName, Target);
        }
        #endif

        /// <summary>
        /// Gets a string representation of the object used when writing a source file.
        /// </summary>
        public override string ShortDescription
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, QualifiedName); }
        }

        #endregion // Overrides
    }
}
