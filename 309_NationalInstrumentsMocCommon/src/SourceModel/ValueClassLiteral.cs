using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The <see cref="Element"/> representing a value class literal. It is placed in the diagram by the
    /// <see cref="ValueClassLiteralBehavior"/>.
    /// </summary>
    public class ValueClassLiteral : Literal
    {
        /// <summary>
        /// Must match the factory attribute and XmlElementName so saved documents parse back to
        /// this type.
        /// </summary>
        private const string ElementName = "ValueClassLiteral";

        /// <summary>
        /// Factory method called from xml parser.
        /// </summary>
        /// <param name="elementCreateInfo">Information used for element creation.</param>
        /// <returns>Constructed ValueClassLiteral.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ValueClassLiteral Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ValueClassLiteral();
            // Initialize applies the parsed creation info; the constructor alone yields an
            // unconfigured element.
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }
    }
}
