using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that defines Reconfigurable MXI capable of being cabled between devices.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ReconfigurableMxiConnectorKind))]
    public class ReconfigurableMxiConnectorKind : MxiConnectorKind
    {
        /// <summary>ReconfigurableMxiConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.ReconfigurableMxieConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
