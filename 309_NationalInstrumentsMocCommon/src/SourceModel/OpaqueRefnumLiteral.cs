using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Opaque reference literal node, persisted under the OpaqueRefnumLiteral element name.
    /// </summary>
    public class OpaqueRefnumLiteral : Literal
    {
        private const string ElementName = "OpaqueRefnumLiteral"; //$NON-NLS-1$

        /// <summary>
        /// Factory method for element creation from XML and source text
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A newly created opaque refnum literal.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static OpaqueRefnumLiteral Create(IElementCreateInfo elementCreateInfo)
        {
            // Built first and then initialized from the create info, the same order every XML
            // factory in this namespace follows.
            OpaqueRefnumLiteral newElement = new OpaqueRefnumLiteral();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }
    }
}
