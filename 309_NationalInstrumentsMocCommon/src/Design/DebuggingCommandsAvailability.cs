using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Specifies whether debugging commands are available.
    /// </summary>
    public enum DebuggingCommandsAvailability
    {
        /// <summary>
        /// Debugging commands are supported.
        /// </summary>
        Supported,

        /// <summary>
        /// Debugging commands are not supported.
        /// </summary>
        NotSupported,

        /// <summary>
        /// An answer as to whether or not debugging commands are supported is not available.
        /// </summary>
        NoAnswer
    }
}
