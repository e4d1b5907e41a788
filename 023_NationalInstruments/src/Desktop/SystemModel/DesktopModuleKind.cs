using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines the LabVIEW development system's module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(DesktopModuleKind))]
    public class DesktopModuleKind : ModuleKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DesktopModule", DesktopNamespaceSchema.XmlNamespace);
    }
}
