using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.RealTime.SystemModel
{
    /// <summary>
    /// Kind of <see cref="Process"/> that represents a RealTime Target.
    /// </summary>
    [ExportKind(typeof(RealTimeTargetKind))]
    public class RealTimeTargetKind : RemoteNativeTargetKind
    {
        /// <summary>
        /// The internal name of <see cref="KindInfo"/> for the <see cref="RealTimeTargetKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.RealTimeTarget", RealTimeConstants.RealTimeNamespace);
    }
}
