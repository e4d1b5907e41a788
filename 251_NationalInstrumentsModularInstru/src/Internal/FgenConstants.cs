using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// DrateMex constants that are needed within modular instruments system assembly.
    /// </summary>
    internal static class FgenConstants
    {
        /// <summary>
        /// Specifies the start trigger NI Trigger Bus ID.
        /// </summary>
        internal const int TriggerNameStartTrigger = 1004;

        /// <summary>
        /// Specifies the script trigger NI Trigger Bus ID.
        /// </summary>
        internal const int TriggerNameScriptTrigger = 103;

        /// <summary>
        /// Specifies the maximum NI-Fgen internal message buffer size.
        /// </summary>
        internal const int IviMaxMessageBufferSize = 256;

        /// <summary>
        /// Specifies the default value of RequestedLockType param of DrateMex.InitWithOptions().
        /// </summary>
        internal const LockType RequestedLockTypeDefaultValue = LockType.AppDomain;

        /// <summary>
        /// Specifies the IVI standard driver name.
        /// </summary>
        internal const string ComponentIdentifier = "DrateMex";
        
        /// <summary>
        /// Specifies the prefix of all config changing method.
        /// </summary>
        internal const string SpecificDriverPrefix = "drateMex";

        /// <summary>
        /// Specifies the default value of AccessKey param of DrateMex.InitWithOptions(). 
        /// </summary>
        internal const string AccessKeyDefaultValue = "";

        /// <summary>
        /// Error message shown in CreateArbSequence when length of array parameters does not match.
        /// </summary>
        internal const string ArbitrarySequenceCreateLoopCountLengthErrorMessage = "The lengths of waveformHandle and loopCount do not match. These arrays must be the same length.";

        /// <summary>
        /// Error message shown in CreateArbSequence when length of array parameters does not match.
        /// </summary>
        internal const string ArbitrarySequenceCreateSampleCountsLengthErrorMessage = "The lengths of waveformHandle and sampleCounts do not match. These arrays must be the same length.";

        /// <summary>
        /// Error message shown when length of array parameters does not match.
        /// </summary>
        internal const string ArrayLengthsMismatchErrorMessage = "The lengths of {0} and {1} do not match. These arrays must be the same length.";

        /// <summary>
        /// Error message shown in CreateArbSequence when length of array parameters does not match.
        /// </summary>
        internal const string ArbitrarySequenceCreateMarkersLengthErrorMessage = "The lengths of waveformHandle and markers do not match. These arrays must be the same length.";

        /// <summary>
        /// Error Message
        /// </summary>
        internal const string CreateChannelWaveformSampleIntervalErrorMesssage = "The sample interval of the waveform cannot be zero.";

        /// <summary>
        /// Error Message
        /// </summary>
        internal const string CreateChannelWaveformNullWaveformDataErrorMesssage = "The data inside the waveform is null.";

        /// <summary>
        /// Error String.
        /// </summary>
        internal const string HandleIsNotFgenHandleErrorMessage = "This instrument handle does not belong to an DrateMex session.";

        /// <summary>
        /// Error message for converted _Fgen class _Markers get because it's not supported.
        /// </summary>
        internal const string IviFgenDataMarkersNotSupportedErrorMessage = "IVI Fgen data markers are not supported by NI-Fgen. Use session.Event.DataMarker instead.";

        /// <summary>
        /// Specifies the error message returned when user queries for the error from the driver 
        /// and driver is unable to return the error message.
        /// </summary>
        internal const string UnknownErrorMessage = "Unable to get error message for error code.";
    }
}
