using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about MXI connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(MxiConnectorPortKind))]
    public class MxiConnectorPortKind : ConnectorPortKind
    {
        /// <summary>MxiConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.MxieConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
