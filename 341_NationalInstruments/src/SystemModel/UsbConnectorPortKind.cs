using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about Usb connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(UsbConnectorPortKind))]
    public class UsbConnectorPortKind : ConnectorPortKind
    {
        /// <summary>UsbConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.UsbConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
