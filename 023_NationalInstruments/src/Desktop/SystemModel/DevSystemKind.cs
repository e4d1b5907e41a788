using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines the kind to represent LabVIEW development system
    /// </summary>
    [ExportKind(typeof(DevSystemKind))]
    public class DevSystemKind : HostTargetKind
    {
        /// <summary>
        /// The kind name
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DevSystem", DesktopNamespaceSchema.XmlNamespace);
    }
}
