using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Implementation of an OpaqueRefnumLiteralBehavior node
    /// </summary>
    public class OpaqueRefnumLiteralBehavior : LiteralBehavior, IOpaqueRefnumLiteralBehavior
    {
        /// <summary>
        /// Element name that the XML parser factory attribute and XmlElementName both use; changing
        /// it breaks loading of saved files.
        /// </summary>
        private const string ElementName = "OpaqueRefnumLiteralBehavior"; //$NON-NLS-1$

        /// <summary>
        /// XmlElementName OpaqueRefnumLiteralBehavior
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, XmlNamespaces.MocCommon); } }

        /// <summary>
        /// Factory method for element creation from XML and source text
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A newly created opaque refnum literal behavior.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static OpaqueRefnumLiteralBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            OpaqueRefnumLiteralBehavior newElement = new OpaqueRefnumLiteralBehavior();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// For creation through parsing
        /// </summary>
        protected OpaqueRefnumLiteralBehavior()
            : base()
        {
        }

        /// <summary>
        /// This node is a literal facade
        /// </summary>
        public override string Facade
        {
            // Facade name by which the editor chooses how this literal is drawn.
            get { return "OpaqueRefnumLiteral"; }
        }

        /// <summary>
        /// Smallest size, in source-model units, the literal may be shrunk to: 40 wide by 15 high.
        /// </summary>
        public override SMSize MinimumSize
        {
            get { return new SMSize(40, 15); }
        }
    }
}
