using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Target kind for Common targets devices.
    /// </summary>
    [ExportKind(typeof(RemoteTargetKind), IsAbstract = true)]
    public class RemoteTargetKind : TargetKind
    {
        /// <summary>
        /// RemoteTarget kind name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.RemoteTarget",
            "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
