using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that carries serial.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(SerialConnectorKind))]
    public class SerialConnectorKind : ConnectorKind
    {
        /// <summary>SerialConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.SerialConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
