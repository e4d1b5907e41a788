/*
 * Holds fixed values for the driver: name strings, buffer and message size limits, specification
 * version numbers, the channel names "0" through "7", and a pattern that recognizes a
 * debug-session request in an option string.
 */
using System.Text.RegularExpressions;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal static class ScopeConstants
    {
        internal const string SpecificDriverPrefix = "telveRex";
        internal const string ComponentIdentifier = "TelveRex";
        internal const int IviMaxMessageBufferSize = 256;
        internal const int MaxFunctionNameSize = 55;
        internal const int MaxErrorDescription = 642;
        internal const int SpecificationMajorVersion = 4;
        internal const int SpecificationMinorVersion = 1;
        internal const int AllMeasurement = 10000;

        // Channel names
        internal const string Channel0 = "0";
        internal const string Channel1 = "1";
        internal const string Channel2 = "2";
        internal const string Channel3 = "3";
        internal const string Channel4 = "4";
        internal const string Channel5 = "5";
        internal const string Channel6 = "6";
        internal const string Channel7 = "7";

        internal const string RemoteDebugModeOptionsPattern = ".*DriverSetup.*=.*DebugSession:1.*";
        internal const string InvalidNegativeParameterMessage = "The value must be non-negative.";
        /// <summary>
        /// Built once with RegexOptions.Compiled; the unanchored pattern matches any string
        /// containing DriverSetup, then =, then DebugSession:1 in that order, e.g.
        /// "DriverSetup=DebugSession:1".
        /// </summary>
        internal static readonly Regex RemoteDebugModeOptionsRegex = new Regex(RemoteDebugModeOptionsPattern, RegexOptions.Compiled);
    }
}
