using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// A path to an object of a class and its members.
    /// </summary>
    public class ClassMemberNameSource : MappingSource
    {
        /// <summary>
        /// Used both by XmlElementName and the factory attribute; the two must stay identical for
        /// round-tripping.
        /// </summary>
        private const string ElementName = "ClassMemberNameSource";
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Creates a new ClassMemberNameSource.
        /// </summary>
        /// <param name="elementCreateInfo">The creation information.</param>
        /// <returns>The new ClassMemberNameSource.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static ClassMemberNameSource Create(IElementCreateInfo elementCreateInfo)
        {
            ClassMemberNameSource classMemberNameSource = new ClassMemberNameSource();
            // Initialize fills serialized properties such as Name from the creation info before
            // the instance is used.
            classMemberNameSource.Initialize(elementCreateInfo);
            return classMemberNameSource;
        }

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Routes to the visitor's member-specific handler.
            visitor.VisitClassMemberNameSource(this);
        }

        /// <summary>
        /// The name of the member.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name value.
        /// </summary>
        public static readonly PropertySymbol NameSymbol = Element.ExposeStaticProperty<ClassMemberNameSource>(
            "Name",
            o => o.Name,
            (o, value) => o.Name = (string)value,
            PropertySerializers.StringSerializer, string.Empty);
    }
}
