using NationalInstruments.Conversion.Classic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Specifies a path to a class with qualified name that can be interpreted in block diagrams.
    /// This class is for source instances of the class.
    /// </summary>
    public class ClassQualifiedNameSource : FileQualifiedNameSource
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute so parsing and writing agree on one
        /// element name.
        /// </summary>
        private const string ElementName = "ClassQualifiedNameSource";
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Namespace must equal the factory attribute's namespace or this element is not
            // recognized when loading.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Creates a new ClassQualifiedNameSource.
        /// </summary>
        /// <param name="elementCreateInfo">The creation information.</param>
        /// <returns>The new ClassQualifiedNameSource.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static ClassQualifiedNameSource Create(IElementCreateInfo elementCreateInfo)
        {
            ClassQualifiedNameSource classQualifiedNameSource = new ClassQualifiedNameSource();
            // Initialize reads ParentQualifiedName and ParentPath from the creation info;
            // ParentPath defaults to null when absent.
            classQualifiedNameSource.Initialize(elementCreateInfo);
            return classQualifiedNameSource;
        }

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Lets visitors distinguish qualified-name class sources from path-based ones.
            visitor.VisitClassQualifiedNameSource(this);
        }

        /// <summary>
        /// Specifies the qualified name of the parent element.
        /// </summary>
        public Core.QualifiedName ParentQualifiedName { get; set; }
        
        /// <summary>
        /// Specifies the parent path.
        /// This is only needed if the parent is implemented with a packed library.
        /// </summary>
        public LVPath ParentPath { get; set; }

        /// <summary>
        /// The members of the class to explode.
        /// </summary>
        public IEnumerable<ClassMemberNameSource> Members
        {
            // Only ClassMemberNameSource children count as members; other child components are
            // ignored, and an absent list yields an empty sequence rather than null.
            get { return Components.OfType<ClassMemberNameSource>(); }
        }

        /// <summary>
        /// ParentQualifiedName symbol.
        /// </summary>
        public static readonly PropertySymbol ParentQualifiedNameSymbol = Element.ExposeStaticProperty<ClassQualifiedNameSource>(
            "ParentQualifiedName",
            o => o.ParentQualifiedName,
            (o, value) => o.ParentQualifiedName = (Core.QualifiedName)value,
            PropertySerializers.ValidatingQualifiedNameSerializer, Core.QualifiedName.Empty);

        /// <summary>
        /// ParentPath symbol.
        /// </summary>
        public static readonly PropertySymbol ParentPathSymbol = Element.ExposeStaticProperty<ClassQualifiedNameSource>(
            "ParentPath",
            o => o.ParentPath,
            (o, value) => o.ParentPath = (LVPath)value,
            PropertySerializerHelpers.CreateSerializerForImmutableType<LVPath>(
                SerializationHelpers.GenerateLVPath,
                SerializationHelpers.TryParseLVPath),
            null);
    }
}
