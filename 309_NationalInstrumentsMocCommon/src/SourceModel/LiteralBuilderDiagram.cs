/*
 * Defines the hidden root diagram on which literals are assembled. It has its own XML element
 * name, and the attributed factory lets the persistence parser recreate it from that name.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a hidden diagram on which Literal will be built.
    /// </summary>
    internal sealed class LiteralBuilderDiagram : RootDiagram, IMergeTarget
    {
        /// <summary>
        /// This name and the namespace below are used both for the serialized element name and for
        /// the parser registration, so the two must stay identical.
        /// </summary>
        private const string ElementName = "LiteralBuilderDiagram";

        private const string ParsableNamespaceName = "http://www.ni.com/MocCommon";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ParsableNamespaceName); }
        }

        /// <inheritdoc />
        [XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
        public static LiteralBuilderDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            // The create info is not used, because the diagram needs no initialization.
            return new LiteralBuilderDiagram();
        }

        /// <summary>
        /// A private constructor makes Create the only way to obtain an instance.
        /// </summary>
        private LiteralBuilderDiagram()
        {
        }
    }
}
