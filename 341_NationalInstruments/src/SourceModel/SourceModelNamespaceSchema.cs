using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents SourceModel's namespace schema.
    /// </summary>
    internal static class SourceModelNamespaceSchema
    {
        /// <summary>
        /// The namespace name that model parser uses to recognize model files for parsing.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/SystemModel";

        /// <summary>
        /// Defines the <see cref="XNamespace"/> for the System Model XML.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
    }
}
