using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Describes a Desktop Platform processing logic kind.
    /// </summary>
    [ExportKind(typeof(DesktopPlatformKind))]
    public class DesktopPlatformKind : PlatformKind
    {
        /// <summary>
        /// The kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DesktopPlatform", "http://www.instruments.example/SystemDesigner/Desktop/SystemModel");
    }
}
