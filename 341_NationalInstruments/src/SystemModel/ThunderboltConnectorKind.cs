using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that carries Thunderbolt.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ThunderboltConnectorKind))]
    public class ThunderboltConnectorKind : ConnectorKind
    {
        /// <summary>ThunderboltConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.ThunderboltConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
