using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about Reconfigurable MXI connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ReconfigurableMxiConnectorPortKind))]
    public class ReconfigurableMxiConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>ReconfigurableMxiConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.ReconfigurableMxieConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
