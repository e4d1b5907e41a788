using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about Thunderbolt connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ThunderboltConnectorPortKind))]
    public class ThunderboltConnectorPortKind : ConnectorPortKind
    {
        /// <summary>ThunderboltConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.ThunderboltConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
