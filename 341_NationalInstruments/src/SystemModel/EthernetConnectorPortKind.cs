using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about Ethernet connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(EthernetConnectorPortKind))]
    public class EthernetConnectorPortKind : ConnectorPortKind
    {
        /// <summary>EthernetConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.EthernetConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
