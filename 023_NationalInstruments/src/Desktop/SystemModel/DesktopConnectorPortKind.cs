using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a port kind for the root Desktop connector.
    /// </summary>
    [ExportKind(typeof(DesktopConnectorPortKind))]
    public class DesktopConnectorPortKind : ConnectorPortKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DesktopConnectorPortKind", DesktopNamespaceSchema.XmlNamespace);
    }
}
