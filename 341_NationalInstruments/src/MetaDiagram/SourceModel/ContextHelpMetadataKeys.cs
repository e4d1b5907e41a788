using System.Xml.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// All keys share one namespace and differ only by local name, so a new key needs a distinct
    /// local name.
    /// </summary>
    internal static class ContextHelpMetadataKeys
    {
        /// <summary>
        /// The help domain for the chip.
        /// </summary>
        public readonly static XName Domain = XName.Get("ContextHelpMetadata.Domain", "http://www.ni.com/SystemDesigner/MetaDiagram");

        /// <summary>
        /// The documentation key for the definition type.
        /// </summary>
        public readonly static XName Id = XName.Get("ContextHelpMetadata.Id", "http://www.ni.com/SystemDesigner/MetaDiagram");

        /// <summary>
        /// The globally unique key associated with this model of computation.
        /// </summary>
        public readonly static XName Moc = XName.Get("ContextHelpMetadata.Moc", "http://www.ni.com/SystemDesigner/MetaDiagram");

        /// <summary>
        /// Contextual help contextual element name associated with the kind.
        /// Used in conjunction with the Associator to look up the help URL template for the object.
        /// </summary>
        public readonly static XName Differentiator = XName.Get("ContextHelpMetadata.Differentiator", "http://www.ni.com/SystemDesigner/MetaDiagram");
    }
}
