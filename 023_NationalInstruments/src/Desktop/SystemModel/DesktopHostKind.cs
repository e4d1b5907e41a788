using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a kind to represent the LabVIEW development system's host.
    /// </summary>
    [ExportKind(typeof(DesktopHostKind))]
    public class DesktopHostKind : HostTargetKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DesktopHost", DesktopNamespaceSchema.XmlNamespace);
    }
}
