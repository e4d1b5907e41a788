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
    /// A path to a cluster class and its members.
    /// </summary>
    public class ClassPathSource : FilePathSource
    {
        /// <summary>
        /// The element name is shared by the XmlElementName property and the factory attribute, so
        /// the parser maps this XML element back to this class; renaming it breaks reading existing
        /// mapping files.
        /// </summary>
        private const string ElementName = "ClassPathSource";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The namespace must match the one in the factory attribute, or written elements would
            // not be parsed back into this type.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Creates a new ClassPathSource.
        /// </summary>
        /// <param name="elementCreateInfo">The creation information.</param>
        /// <returns>The new ClassPathSource.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static ClassPathSource Create(IElementCreateInfo elementCreateInfo)
        {
            ClassPathSource classPathSource = new ClassPathSource();
            // Initialize applies the creation info, including serialized properties such as
            // ParentPath, so it must run before the instance is returned.
            classPathSource.Initialize(elementCreateInfo);
            return classPathSource;
        }

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch lets visitors handle this source without type tests.
            visitor.VisitClassPathSource(this);
        }

        /// <summary>
        /// Specifies the parent path.
        /// </summary>
        public LVPath ParentPath { get; set; }

        /// <summary>
        /// The members to get from the cluster refnum.
        /// </summary>
        public IEnumerable<ClassMemberNameSource> Members
        {
            // Members are the child components of this type, in document order; other component
            // kinds are skipped, and an empty sequence means no members were listed.
            get { return Components.OfType<ClassMemberNameSource>(); }
        }

        /// <summary>
        /// ParentPath symbol.
        /// </summary>
        public static readonly PropertySymbol ParentPathSymbol = Element.ExposeStaticProperty<ClassPathSource>(
            "ParentPath",
            o => o.ParentPath,
            (o, value) => o.ParentPath = (LVPath)value,
            PropertySerializerHelpers.CreateSerializerForImmutableType<LVPath>(
                SerializationHelpers.GenerateLVPath,
                SerializationHelpers.TryParseLVPath),
            null);
    }
}
