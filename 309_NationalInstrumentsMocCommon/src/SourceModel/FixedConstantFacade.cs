using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Facade for solo childless Constant model element.
    /// </summary>
    public class FixedConstantFacade : ModelFacade, IFixedConstantFacade
    {
        /// <summary>
        /// The name of the element in the schema.
        /// </summary>
        public const string ElementName = "FixedConstantFacade";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Creates a FixedConstantFacade.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>A new FixedConstantFacade.</returns>
        [XmlParserFactoryMethod("FixedConstantFacade", XmlNamespaces.MocCommon)]
        public static FixedConstantFacade Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser for elements named FixedConstantFacade in the common
            // namespace.
            var fixedConstantFacade = new FixedConstantFacade();
            fixedConstantFacade.Initialize(elementCreateInfo);
            return fixedConstantFacade;
        }
    }
}
