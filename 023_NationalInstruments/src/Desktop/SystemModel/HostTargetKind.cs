using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a kind to represent a host target.
    /// </summary>
    [ExportKind(typeof(HostTargetKind))]
    public class HostTargetKind : TargetKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Host", DesktopNamespaceSchema.XmlNamespace);
    }
}
