using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that defines MXI capable of being cabled between devices.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(MxiConnectorKind))]
    public class MxiConnectorKind : ConnectorKind
    {
        /// <summary>MxiConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.MxieConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
