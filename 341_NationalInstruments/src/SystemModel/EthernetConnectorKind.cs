using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that carries Ethernet.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(EthernetConnectorKind))]
    public class EthernetConnectorKind : ConnectorKind
    {
        /// <summary>EthernetConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.EthernetConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
