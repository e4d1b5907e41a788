using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about serial connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(SerialConnectorPortKind))]
    public class SerialConnectorPortKind : ConnectorPortKind
    {
        /// <summary>SerialConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.SerialConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
