using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a kind to represent the LabVIEW development system.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(DesktopKind))]
    public class DesktopKind : ChassisKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Desktop", DesktopNamespaceSchema.XmlNamespace);
    }
}
