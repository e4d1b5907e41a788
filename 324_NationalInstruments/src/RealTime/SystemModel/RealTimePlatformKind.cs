using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.RealTime.SystemModel
{
    /// <summary>
    /// Kind of <see cref="Process"/> that represents the RealTime platform.
    /// </summary>
    [ExportKind(typeof(RealTimePlatformKind))]
    public class RealTimePlatformKind : PlatformKind
    {
        /// <summary>
        /// The internal name of <see cref="KindInfo"/> for the <see cref="RealTimePlatformKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.RealTimePlatform", RealTimeConstants.RealTimeNamespace);
    }
}
