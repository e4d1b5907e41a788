using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// A path to a refnum method and its parameters.
    /// </summary>
    public class RefnumMethodSource : MappingSource
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute; a mismatch stops this element from
        /// loading.
        /// </summary>
        private const string ElementName = "RefnumMethodSource";
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a refnum method source from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of RefnumMethodSource.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static RefnumMethodSource Create(IElementCreateInfo elementCreateInfo)
        {
            RefnumMethodSource classPathSource = new RefnumMethodSource();
            // Initialize applies MethodName from the creation info; it stays null when absent.
            classPathSource.Initialize(elementCreateInfo);
            return classPathSource;
        }

        /// <summary>
        /// The name of the method.
        /// </summary>
        public string MethodName { get; set; }

        internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
        {
            // Double dispatch to the visitor's refnum-method handler.
            visitor.VisitRefnumMethodSource(this);
        }

        /// <summary>
        /// MethodName symbol.
        /// </summary>
        public static readonly PropertySymbol MethodNameSymbol = Element.ExposeStaticProperty<RefnumMethodSource>(
            "MethodName",
            o => o.MethodName,
            (o, value) => o.MethodName = (string)value,
            PropertySerializers.StringSerializer,
            null);
    }
}
