using System.Xml.Linq;

using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a VI Reference literal
    /// </summary>
    public class VIReferenceBehavior : LiteralBehavior
    {
        /// <summary>
        /// Shared by the XmlElementName getter and the parser attribute on Create, so both must
        /// name the same element or saved literals will not load back.
        /// </summary>
        const string ElementName = "VIReferenceBehavior";

        /// <summary>
        /// Gets the xml element name for VIReferenceLiteral.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The element lives in the common MOC namespace, not the VI namespace, so the
                // parser looks it up under that namespace.
                return XName.Get(VIReferenceBehavior.ElementName, MocCommonNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        ///	Creates a new instance from XML or creates a new VI Reference Literal
        /// </summary>
        /// <param name="elementCreateInfo">ElementCreateInfo Instance. In newly created VIs or in newly created blocks within a VI this will be null.</param>
        /// <returns>A VI Reference Literal instance</returns>
        [XmlParserFactoryMethod(VIReferenceBehavior.ElementName, "http://www.ni.com/MocCommon")]
        public static VIReferenceBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory is the only public way to get an
            // instance and always runs Initialize.
            var vIReferenceLiteral = new VIReferenceBehavior();
            vIReferenceLiteral.Initialize(elementCreateInfo);
            return vIReferenceLiteral;
        }

        /// <summary>
        /// Constructor for VIReferenceBehavior
        /// </summary>
        protected VIReferenceBehavior()
        {
        }

        /// <summary>
        /// The type of node the model represents in the language.
        /// </summary>
        public override string Facade
        {
            get
            {
                // Fixed string; every instance reports the same facade regardless of its data.
                return "VIReferenceLiteral";
            }
        }
    }
}
