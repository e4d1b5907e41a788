using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that carries USB.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(UsbConnectorKind))]
    public class UsbConnectorKind : ConnectorKind
    {
        /// <summary>UsbConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.UsbConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
