using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Constants of the system designer's models.
    /// </summary>
    public static class SystemDesignerConstants
    {
        /// <summary>
        /// The XML namespace of the system designer's model definitions' root elements: the system diagram's namespace,
        /// under which the composition caches list the definitions' parser factories.
        /// </summary>
        public const string ModelXmlNamespace = SystemDiagramNamespaceSchema.ParsableNamespaceName;
    }
}
