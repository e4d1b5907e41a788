/*
 * Holds the driver's shared constants: trigger identifiers, a message buffer size, a default lock
 * type, driver name strings, error message texts, and a regular expression that detects a remote
 * debug session request in an option string.
 */
using System.Text.RegularExpressions;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "dratemex", Justification = "Using brand name of driver.")]
    internal static class FgenConstants
    {
        internal const int TriggerNameStartTrigger = 1004;
        internal const int TriggerNameScriptTrigger = 103;
        internal const int IviMaxMessageBufferSize = 256;

        /// <summary>
        /// A const of the IVI LockType enumeration that scopes the default lock to the application
        /// domain.
        /// </summary>
        internal const Ivi.Driver.LockType RequestedLockTypeDefaultValue = Ivi.Driver.LockType.AppDomain;

        internal const string ComponentIdentifier = "DrateMex";
        internal const string SpecificDriverPrefix = "drateMex";

        // Ivi-specific error messages
        internal const string IviFgenDataMarkersNotSupportedErrorMessage = "IVI Fgen data markers are not supported by NI-Fgen. Use session.Event.DataMarker instead.";

        // General error messages
        internal const string ArbitrarySequenceCreateLoopCountLengthErrorMessage = "The lengths of waveformHandle and loopCount do not match. These arrays must be the same length.";
        internal const string ArbitrarySequenceCreateSampleCountsLengthErrorMessage = "The lengths of waveformHandle and sampleCounts do not match. These arrays must be the same length.";
        /// <summary>
        /// Composite format string whose {0} and {1} take the names of the two arrays, for use with
        /// string.Format.
        /// </summary>
        internal const string ArrayLengthsMismatchErrorMessage = "The lengths of {0} and {1} do not match. These arrays must be the same length.";
        internal const string ArbitrarySequenceCreateMarkersLengthErrorMessage = "The lengths of waveformHandle and markers do not match. These arrays must be the same length.";
        internal const string CreateChannelWaveformSampleIntervalErrorMesssage = "The sample interval of the waveform cannot be zero.";
        internal const string CreateChannelWaveformNullWaveformDataErrorMesssage = "The data inside the waveform is null.";
        internal const string HandleIsNotFgenHandleErrorMessage = "This instrument handle does not belong to an DrateMex session.";
        internal const string UnknownErrorMessage = "Unable to get error message for error code.";

        internal const string AccessKeyDefaultValue = "";

        // Remote debug mode
        internal static readonly Regex RemoteDebugModeOptionsRegex = new Regex(RemoteDebugModeOptionsPattern, RegexOptions.Compiled);
        /// <summary>
        /// Matches text with DriverSetup, optional spaces, an equals sign, and later
        /// DebugSession:1. For example, "Simulate=1, DriverSetup=Model:X; DebugSession:1" matches,
        /// while "DebugSession:1" alone does not. Because '.' excludes newlines, both parts must be
        /// on the same line.
        /// </summary>
        internal const string RemoteDebugModeOptionsPattern = @".*DriverSetup[ ]*=.*DebugSession:1.*";
    }
}
