/*
 * Declares the public delegate types nested in DaqTask, a class that implements IDaqTask from the
 * Api.Internal namespace, reached here through the DAQmx alias. The signatures cover getters,
 * resets, reads, calibrations, attribute default and range queries, and event registration. Every
 * delegate returns void and passes results back through out parameters, which Action and Func
 * cannot express, so each signature needs its own named type. Declaring these types creates no
 * instances and no shared state, and it imposes no call order; a method or lambda binds to one
 * only if its parameter types and out modifiers match exactly, position by position.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    using DAQmx = NationalInstruments.DAQmx.Api.Internal;

    internal partial class DaqTask : DAQmx.IDaqTask
    {
        #region Delegates
        /// <summary>
        /// Start-trigger getters run from here through GetStartTrigTypeDelegate; each takes no
        /// input and must assign its single out value before returning normally, so a caller may
        /// pass an unassigned variable.
        /// </summary>
        public delegate void GetStartTrigDelayUnitsDelegate(out DAQmx.DigitalWidthUnits1 data);
        public delegate void GetStartTrigMaxNumTrigsToDetectDelegate(out uint data);
        public delegate void GetStartTrigRetriggerWinDelegate(out double data);
        /// <summary>
        /// The value comes back as an int rather than a bool, so a method bound here must assign an
        /// integer, and the caller decides how to interpret it.
        /// </summary>
        public delegate void GetStartTrigRetriggerableDelegate(out int data);
        public delegate void GetStartTrigTermDelegate(out string data);
        public delegate void GetStartTrigTimescaleDelegate(out DAQmx.Timescale2 data);
        public delegate void GetStartTrigTimestampEnableDelegate(out int data);
        public delegate void GetStartTrigTimestampTimescaleDelegate(out DAQmx.Timescale2 data);
        /// <summary>
        /// This and GetStartTrigTrigWhenDelegate both produce a DateTime, while the timescale
        /// getters beside them produce a Timescale2 enum value, so the time and its timescale come
        /// from separate calls.
        /// </summary>
        public delegate void GetStartTrigTimestampValDelegate(out DateTime data);
        public delegate void GetStartTrigTrigWhenDelegate(out DateTime data);
        public delegate void GetStartTrigTrigWinDelegate(out double data);
        public delegate void GetStartTrigTypeDelegate(out DAQmx.TriggerType10 data);
        /// <summary>
        /// Sync getters mix numeric outputs (uint, double), string outputs for the source and
        /// terminal, and enum outputs, and each still takes no input.
        /// </summary>
        public delegate void GetSyncClkIntervalDelegate(out uint data);
        public delegate void GetSyncPulseMinDelayToStartDelegate(out double data);
        public delegate void GetSyncPulseResetDelayDelegate(out double data);
        public delegate void GetSyncPulseResetTimeDelegate(out double data);
        public delegate void GetSyncPulseSrcDelegate(out string data);
        public delegate void GetSyncPulseSyncTimeDelegate(out double data);
        public delegate void GetSyncPulseTermDelegate(out string data);
        public delegate void GetSyncPulseTimeTimescaleDelegate(out DAQmx.Timescale2 data);
        public delegate void GetSyncPulseTimeWhenDelegate(out DateTime data);
        public delegate void GetSyncPulseTypeDelegate(out DAQmx.SyncPulseType data);
        /// <summary>
        /// The only getter in this group that takes an attribute number as input; its result is
        /// typed object, so a value-type result arrives boxed and the caller must cast or unbox it
        /// to the expected type.
        /// </summary>
        public delegate void GetSwitchScanAttributeDelegate(int attribute, out object value);
        public delegate void GetSwitchScanBreakModeDelegate(out DAQmx.BreakMode data);
        public delegate void GetSwitchScanRepeatModeDelegate(out DAQmx.SwitchScanRepeatMode data);
        public delegate void GetSwitchScanWaitingForAdvDelegate(out int data);
        /// <summary>
        /// Task-level getters return the channel and device lists as strings, but their counts as
        /// uint, so a count and the matching list come from separate calls.
        /// </summary>
        public delegate void GetTaskChannelsDelegate(out string data);
        /// <summary>
        /// Completion is reported as an int, like IsTaskDoneDelegate, whose out parameter is also
        /// an int.
        /// </summary>
        public delegate void GetTaskCompleteDelegate(out int data);
        public delegate void GetTaskDevicesDelegate(out string data);
        public delegate void GetTaskNameDelegate(out string data);
        public delegate void GetTaskNumChansDelegate(out uint data);
        public delegate void GetTaskNumDevicesDelegate(out uint data);
        public delegate void GetTriggerSyncTypeDelegate(out DAQmx.SyncType data);
        /// <summary>
        /// The four watchdog expiration-state delegates take a lines string as input before the out
        /// value, unlike every other getter here except the channel attribute queries. A binding
        /// method must keep that order, string first and out value second.
        /// </summary>
        public delegate void GetWatchdogAOExpirStateDelegate(string lines, out double data);
        public delegate void GetWatchdogAOOutputTypeDelegate(string lines, out DAQmx.WatchdogAOExpirState data);
        public delegate void GetWatchdogCOExpirStateDelegate(string lines, out DAQmx.WatchdogCOExpirState data);
        public delegate void GetWatchdogDOExpirStateDelegate(string lines, out DAQmx.DigitalLineState data);
        /// <summary>
        /// Reported as an int, in the same way as the other flag-like getters in this file.
        /// </summary>
        public delegate void GetWatchdogExpirTrigTrigOnNetworkConnLossDelegate(out int data);
        public delegate void GetWatchdogExpirTrigTypeDelegate(out DAQmx.TriggerType4 data);
        public delegate void GetWatchdogHasExpiredDelegate(out int data);
        public delegate void GetWatchdogTimeoutDelegate(out double data);
        public delegate void GetWriteAccessoryInsertionOrRemovalDetectedDelegate(out int data);
        /// <summary>
        /// The write position and the generated-sample total use ulong, so counts above
        /// uint.MaxValue (4294967295) fit; the space-available and channel counts nearby are only
        /// uint.
        /// </summary>
        public delegate void GetWriteCurrWritePosDelegate(out ulong data);
        /// <summary>
        /// Several write getters come in pairs: one returns a string of channel or device names and
        /// a matching Exist delegate returns an int. Callers read the two through separate
        /// delegates.
        /// </summary>
        public delegate void GetWriteDevsWithInsertedOrRemovedAccessoriesDelegate(out string data);
        public delegate void GetWriteDigitalLinesBytesPerChanDelegate(out uint data);
        public delegate void GetWriteExternalOvervoltageChansDelegate(out string data);
        /// <summary>
        /// Exist delegates such as this one produce an int, not the names, and pair with the string
        /// delegate declared just before them.
        /// </summary>
        public delegate void GetWriteExternalOvervoltageChansExistDelegate(out int data);
        public delegate void GetWriteNumChansDelegate(out uint data);
        /// <summary>
        /// Unlike the uint counts around it, the write offset is a signed int, so a bound method
        /// can report negative values.
        /// </summary>
        public delegate void GetWriteOffsetDelegate(out int data);
        public delegate void GetWriteOpenCurrentLoopChansDelegate(out string data);
        public delegate void GetWriteOpenCurrentLoopChansExistDelegate(out int data);
        public delegate void GetWriteOvercurrentChansDelegate(out string data);
        public delegate void GetWriteOvercurrentChansExistDelegate(out int data);
        public delegate void GetWriteOverloadedChansDelegate(out string data);
        public delegate void GetWriteOverloadedChansExistDelegate(out int data);
        public delegate void GetWriteOvertemperatureChansDelegate(out string data);
        public delegate void GetWriteOvertemperatureChansExistDelegate(out int data);
        public delegate void GetWritePowerSupplyFaultChansDelegate(out string data);
        public delegate void GetWritePowerSupplyFaultChansExistDelegate(out int data);
        /// <summary>
        /// The raw data width is a uint, which matches the type of
        /// GetWriteDigitalLinesBytesPerChanDelegate.
        /// </summary>
        public delegate void GetWriteRawDataWidthDelegate(out uint data);
        /// <summary>
        /// Regeneration, relative-to and wait-mode settings are returned as enum values from the
        /// aliased namespace, so bound methods must use those exact enum types.
        /// </summary>
        public delegate void GetWriteRegenModeDelegate(out DAQmx.RegenerationMode1 data);
        public delegate void GetWriteRelativeToDelegate(out DAQmx.WriteRelativeTo data);
        public delegate void GetWriteSleepTimeDelegate(out double data);
        public delegate void GetWriteSpaceAvailDelegate(out uint data);
        public delegate void GetWriteSyncUnlockedChansDelegate(out string data);
        public delegate void GetWriteSyncUnlockedChansExistDelegate(out int data);
        public delegate void GetWriteTotalSampPerChanGeneratedDelegate(out ulong data);
        public delegate void GetWriteWaitModeDelegate(out DAQmx.WaitMode2 data);
        /// <summary>
        /// Takes only a string of channel names and returns nothing through its parameters, so any
        /// result must come from side effects or exceptions.
        /// </summary>
        public delegate void InternalDisableChannelDelegate(string channelNames);
        /// <summary>
        /// Channel attribute defaults take the active channels and an attribute ID, and the suffix
        /// sets the out type: F64 gives double, I32 gives int, String gives string, U32 gives uint
        /// and U64 gives ulong.
        /// </summary>
        public delegate void InternalGetChanAttributeDefaultF64Delegate(string activeChannels, int attributeID, out double defaultValue);
        public delegate void InternalGetChanAttributeDefaultI32Delegate(string activeChannels, int attributeID, out int defaultValue);
        public delegate void InternalGetChanAttributeDefaultStringDelegate(string activeChannels, int attributeID, out string defaultValue);
        public delegate void InternalGetChanAttributeDefaultU32Delegate(string activeChannels, int attributeID, out uint defaultValue);
        public delegate void InternalGetChanAttributeDefaultU64Delegate(string activeChannels, int attributeID, out ulong defaultValue);
        /// <summary>
        /// Every range delegate, whatever its suffix, produces the range as a string, so a method
        /// bound to the F64, I32, U32 or U64 form must still supply text, not numbers.
        /// </summary>
        public delegate void InternalGetChanAttributeRangeF64Delegate(string activeChannels, int attributeID, out string range);
        public delegate void InternalGetChanAttributeRangeI32Delegate(string activeChannels, int attributeID, out string range);
        public delegate void InternalGetChanAttributeRangeStringDelegate(string activeChannels, int attributeID, out string range);
        public delegate void InternalGetChanAttributeRangeU32Delegate(string activeChannels, int attributeID, out string range);
        public delegate void InternalGetChanAttributeRangeU64Delegate(string activeChannels, int attributeID, out string range);
        /// <summary>
        /// Timing attribute defaults follow the same suffix-to-type mapping as the channel forms
        /// but take no channel string, only the attribute ID.
        /// </summary>
        public delegate void InternalGetTimingAttributeDefaultF64Delegate(int attributeID, out double defaultValue);
        public delegate void InternalGetTimingAttributeDefaultI32Delegate(int attributeID, out int defaultValue);
        public delegate void InternalGetTimingAttributeDefaultStringDelegate(int attributeID, out string defaultValue);
        public delegate void InternalGetTimingAttributeDefaultU32Delegate(int attributeID, out uint defaultValue);
        public delegate void InternalGetTimingAttributeDefaultU64Delegate(int attributeID, out ulong defaultValue);
        /// <summary>
        /// Timing ranges, like channel ranges, always come back as a string regardless of the
        /// suffix.
        /// </summary>
        public delegate void InternalGetTimingAttributeRangeF64Delegate(int attributeID, out string range);
        public delegate void InternalGetTimingAttributeRangeI32Delegate(int attributeID, out string range);
        public delegate void InternalGetTimingAttributeRangeStringDelegate(int attributeID, out string range);
        public delegate void InternalGetTimingAttributeRangeU32Delegate(int attributeID, out string range);
        public delegate void InternalGetTimingAttributeRangeU64Delegate(int attributeID, out string range);
        /// <summary>
        /// Trigger attribute defaults mirror the timing ones exactly in shape, with the attribute
        /// ID as the only input, so a lambda written for one group also fits the other.
        /// </summary>
        public delegate void InternalGetTrigAttributeDefaultF64Delegate(int attributeID, out double defaultValue);
        public delegate void InternalGetTrigAttributeDefaultI32Delegate(int attributeID, out int defaultValue);
        public delegate void InternalGetTrigAttributeDefaultStringDelegate(int attributeID, out string defaultValue);
        public delegate void InternalGetTrigAttributeDefaultU32Delegate(int attributeID, out uint defaultValue);
        public delegate void InternalGetTrigAttributeDefaultU64Delegate(int attributeID, out ulong defaultValue);
        /// <summary>
        /// Trigger ranges share one signature across all five suffixes, so the same method can be
        /// bound to every one of them.
        /// </summary>
        public delegate void InternalGetTrigAttributeRangeF64Delegate(int attributeID, out string range);
        public delegate void InternalGetTrigAttributeRangeI32Delegate(int attributeID, out string range);
        public delegate void InternalGetTrigAttributeRangeStringDelegate(int attributeID, out string range);
        public delegate void InternalGetTrigAttributeRangeU32Delegate(int attributeID, out string range);
        public delegate void InternalGetTrigAttributeRangeU64Delegate(int attributeID, out string range);
        /// <summary>
        /// Receives two caller-allocated arrays, a Waveform array for timing and a double array for
        /// samples; the delegate can only fill them in place, and the out count reports how many
        /// samples per channel it produced.
        /// </summary>
        public delegate void InternalReadAnalogWaveformDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, DAQmx.Waveform[] timing, double[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// The serialized task text is the only output; saveAs and fileFormat are inputs that a
        /// bound method receives before it assigns taskString.
        /// </summary>
        public delegate void InternalSaveTaskToStringDelegate(string saveAs, DAQmx.TaskStringFormat fileFormat, out string taskString);
        /// <summary>
        /// Produces the done state as an int out parameter, the same shape as
        /// GetTaskCompleteDelegate.
        /// </summary>
        public delegate void IsTaskDoneDelegate(out int isTaskDone);
        /// <summary>
        /// Takes only a channel string; the Ex form below adds an int skipUnsupportedChannels
        /// parameter after it.
        /// </summary>
        public delegate void PerformBridgeOffsetNullingCalDelegate(string channel);
        public delegate void PerformBridgeOffsetNullingCalExDelegate(string channel, int skipUnsupportedChannels);
        /// <summary>
        /// Parameter order is channel, shunt value, location, bridge resistance, skip flag. Because
        /// binding depends on position, a method with the same types in another order will not
        /// bind.
        /// </summary>
        public delegate void PerformBridgeShuntCalDelegate(string channel, double shuntResistorValue, DAQmx.ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels);
        /// <summary>
        /// The Ex form inserts ShuntResistorSelect and BridgeShuntCalSource between the location
        /// and the bridge resistance, so it is not compatible with PerformBridgeShuntCalDelegate.
        /// </summary>
        public delegate void PerformBridgeShuntCalExDelegate(string channel, double shuntResistorValue, DAQmx.ShuntElementLocation shuntResistorLocation, DAQmx.ShuntResistorSelect shuntResistorSelect, DAQmx.BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels);
        /// <summary>
        /// Same as the bridge shunt form but without a bridge resistance; the Ex variant again adds
        /// select and source enums before the skip flag.
        /// </summary>
        public delegate void PerformStrainShuntCalDelegate(string channel, double shuntResistorValue, DAQmx.ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels);
        public delegate void PerformStrainShuntCalExDelegate(string channel, double shuntResistorValue, DAQmx.ShuntElementLocation shuntResistorLocation, DAQmx.ShuntResistorSelect shuntResistorSelect, DAQmx.BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels);
        /// <summary>
        /// Takes a channel string and an int skip flag and produces nothing.
        /// </summary>
        public delegate void PerformThrmcplLeadOffsetNullingCalDelegate(string channel, int skipUnsupportedChannels);
        /// <summary>
        /// Array reads share one pattern: samples requested per channel, a timeout in the caller's
        /// units, a fill mode, a caller-sized array to fill, and an out count of samples per
        /// channel actually read, which may be smaller than requested.
        /// </summary>
        public delegate void ReadAnalogF64Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, double[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// Scalar reads drop the count, fill mode and array and return one value through out, after
        /// the timeout.
        /// </summary>
        public delegate void ReadAnalogScalarF64Delegate(double timeout, out double value);
        /// <summary>
        /// The four binary reads differ only in the element type of the array (Int16, Int32,
        /// UInt16, UInt32), so a caller must allocate the array type that matches the chosen
        /// delegate.
        /// </summary>
        public delegate void ReadBinaryI16Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, Int16[] readArray, out int sampsPerChanRead);
        public delegate void ReadBinaryI32Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, Int32[] readArray, out int sampsPerChanRead);
        public delegate void ReadBinaryU16Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, UInt16[] readArray, out int sampsPerChanRead);
        public delegate void ReadBinaryU32Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, UInt32[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// Has no fill mode parameter; ReadCounterF64ExDelegate is the same signature with a
        /// FillMode inserted after the timeout.
        /// </summary>
        public delegate void ReadCounterF64Delegate(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead);
        public delegate void ReadCounterF64ExDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, double[] readArray, out int sampsPerChanRead);
        public delegate void ReadCounterScalarF64Delegate(double timeout, out double value);
        public delegate void ReadCounterScalarU32Delegate(double timeout, out uint value);
        /// <summary>
        /// The U32 counter pair follows the same split: this form lacks a fill mode and the Ex form
        /// below adds it.
        /// </summary>
        public delegate void ReadCounterU32Delegate(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead);
        public delegate void ReadCounterU32ExDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, uint[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// The fill-mode parameter is named interleaved here and in the CtrTicks and CtrTime array
        /// reads, but it still has the FillMode type.
        /// </summary>
        public delegate void ReadCtrFreqDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode interleaved, DAQmx.CtrFreq[] value, out int sampsPerChanRead);
        public delegate void ReadCtrFreqScalarDelegate(double timeout, DAQmx.CtrFreq value);
        public delegate void ReadCtrTicksDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode interleaved, DAQmx.CtrTick[] value, out int sampsPerChanRead);
        /// <summary>
        /// Returns two outputs, high ticks first and then low ticks, so a bound method must assign
        /// both before returning normally.
        /// </summary>
        public delegate void ReadCtrTicksScalarDelegate(double timeout, out uint highTicks, out uint lowTicks);
        public delegate void ReadCtrTimeDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode interleaved, DAQmx.CtrTime[] value, out int sampsPerChanRead);
        public delegate void ReadCtrTimeScalarDelegate(double timeout, DAQmx.CtrTime value);
        /// <summary>
        /// Besides the samples read, this digital-lines read also reports numBytesPerSamp, which
        /// the caller needs to interpret the byte array.
        /// </summary>
        public delegate void ReadDigitalLinesDelegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp);
        public delegate void ReadDigitalScalarU32Delegate(double timeout, out uint value);
        public delegate void ReadDigitalU16Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, UInt16[] readArray, out int sampsPerChanRead);
        public delegate void ReadDigitalU32Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, uint[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// The U8 read fills a byte array like the lines read but reports only the sample count,
        /// with no bytes-per-sample output.
        /// </summary>
        public delegate void ReadDigitalU8Delegate(int numSampsPerChan, double timeout, DAQmx.FillMode fillMode, byte[] readArray, out int sampsPerChanRead);
        /// <summary>
        /// The raw read differs from the others: it takes no fill mode, fills an object array and
        /// reports sampsRead and numBytesPerSamp rather than a per-channel count.
        /// </summary>
        public delegate void ReadRawDelegate(int numSampsPerChan, double timeout, object[] readArray, out int sampsRead, out int numBytesPerSamp);
        /// <summary>
        /// Event registration delegates take a uint options value, a callback of the matching
        /// callback-pointer type and an object passed through as callback data; they produce
        /// nothing.
        /// </summary>
        public delegate void RegisterDoneEventDelegate(uint options, DAQmx.DAQmxDoneEventCallbackPtr callbackFunction, object callbackData);
        /// <summary>
        /// Adds the event type and a uint sample count nSamples before the options, so parameter
        /// order differs from the done and signal forms.
        /// </summary>
        public delegate void RegisterEveryNSamplesEventDelegate(DAQmx.EveryNsamplesEventType everyNsamplesEventType, uint nSamples, uint options, DAQmx.DAQmxEveryNSamplesEventCallbackPtr callbackFunction, object callbackData);
        /// <summary>
        /// Selects the event with a Signal2 value before the options.
        /// </summary>
        public delegate void RegisterSignalEventDelegate(DAQmx.Signal2 signalID, uint options, DAQmx.DAQmxSignalEventCallbackPtr callbackFunction, object callbackData);
        /// <summary>
        /// The Reset delegates from here to the end each take a channel string and produce nothing,
        /// except the AIConv group below, which has parameterless and device-name forms.
        /// </summary>
        public delegate void ResetAIACExcitFreqDelegate(string channel);
        public delegate void ResetAIACExcitSyncEnableDelegate(string channel);
        public delegate void ResetAIACExcitWireModeDelegate(string channel);
        public delegate void ResetAIADCCustomTimingModeDelegate(string channel);
        public delegate void ResetAIADCTimingModeDelegate(string channel);
        public delegate void ResetAIAccel4WireDCVoltageSensitivityDelegate(string channel);
        public delegate void ResetAIAccel4WireDCVoltageSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIAccelChargeSensitivityDelegate(string channel);
        public delegate void ResetAIAccelChargeSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIAccelSensitivityDelegate(string channel);
        public delegate void ResetAIAccelSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIAccelUnitsDelegate(string channel);
        public delegate void ResetAIAcceldBRefDelegate(string channel);
        public delegate void ResetAIAttenDelegate(string channel);
        public delegate void ResetAIAutoZeroModeDelegate(string channel);
        public delegate void ResetAIAveragingWinSizeDelegate(string channel);
        /// <summary>
        /// The bridge resets span balance, configuration, scaling, shunt calibration and table and
        /// two-point values, with one delegate per property.
        /// </summary>
        public delegate void ResetAIBridgeBalanceCoarsePotDelegate(string channel);
        public delegate void ResetAIBridgeBalanceFinePotDelegate(string channel);
        public delegate void ResetAIBridgeCfgDelegate(string channel);
        public delegate void ResetAIBridgeElectricalUnitsDelegate(string channel);
        public delegate void ResetAIBridgeInitialRatioDelegate(string channel);
        public delegate void ResetAIBridgeInitialVoltageDelegate(string channel);
        public delegate void ResetAIBridgeNomResistanceDelegate(string channel);
        public delegate void ResetAIBridgePhysicalUnitsDelegate(string channel);
        public delegate void ResetAIBridgePolyForwardCoeffDelegate(string channel);
        public delegate void ResetAIBridgePolyReverseCoeffDelegate(string channel);
        public delegate void ResetAIBridgeScaleTypeDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalEnableDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalGainAdjustDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalSelectDelegate(string channel);
        /// <summary>
        /// Shunt calibration resets exist separately for the A and B variants of the actual
        /// resistance and resistance properties.
        /// </summary>
        public delegate void ResetAIBridgeShuntCalShuntCalAActualResistanceDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalShuntCalAResistanceDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalShuntCalASrcDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalShuntCalBActualResistanceDelegate(string channel);
        public delegate void ResetAIBridgeShuntCalShuntCalBResistanceDelegate(string channel);
        public delegate void ResetAIBridgeTableElectricalValsDelegate(string channel);
        public delegate void ResetAIBridgeTablePhysicalValsDelegate(string channel);
        public delegate void ResetAIBridgeTwoPointLinFirstElectricalValDelegate(string channel);
        public delegate void ResetAIBridgeTwoPointLinFirstPhysicalValDelegate(string channel);
        public delegate void ResetAIBridgeTwoPointLinSecondElectricalValDelegate(string channel);
        public delegate void ResetAIBridgeTwoPointLinSecondPhysicalValDelegate(string channel);
        public delegate void ResetAIBridgeUnitsDelegate(string channel);
        /// <summary>
        /// The channel calibration resets cover scale type, coefficients, table values and
        /// verification values; each clears one property for the given channel.
        /// </summary>
        public delegate void ResetAIChanCalApplyCalIfExpDelegate(string channel);
        public delegate void ResetAIChanCalDescDelegate(string channel);
        public delegate void ResetAIChanCalEnableCalDelegate(string channel);
        public delegate void ResetAIChanCalOperatorNameDelegate(string channel);
        public delegate void ResetAIChanCalPolyForwardCoeffDelegate(string channel);
        public delegate void ResetAIChanCalPolyReverseCoeffDelegate(string channel);
        public delegate void ResetAIChanCalScaleTypeDelegate(string channel);
        public delegate void ResetAIChanCalTablePreScaledValsDelegate(string channel);
        public delegate void ResetAIChanCalTableScaledValsDelegate(string channel);
        public delegate void ResetAIChanCalVerifAcqValsDelegate(string channel);
        public delegate void ResetAIChanCalVerifRefValsDelegate(string channel);
        public delegate void ResetAIChargeUnitsDelegate(string channel);
        public delegate void ResetAIChopEnableDelegate(string channel);
        /// <summary>
        /// The AIConv resets come in pairs: this form takes no arguments, and the Ex form right
        /// after it takes a deviceNames string instead of a channel.
        /// </summary>
        public delegate void ResetAIConvActiveEdgeDelegate();
        /// <summary>
        /// The Ex form is the device-scoped counterpart of the parameterless reset above; the same
        /// pairing repeats for every AIConv property through the timebase source.
        /// </summary>
        public delegate void ResetAIConvActiveEdgeExDelegate(string deviceNames);
        public delegate void ResetAIConvDigFltrEnableDelegate();
        public delegate void ResetAIConvDigFltrEnableExDelegate(string deviceNames);
        public delegate void ResetAIConvDigFltrMinPulseWidthDelegate();
        public delegate void ResetAIConvDigFltrMinPulseWidthExDelegate(string deviceNames);
        public delegate void ResetAIConvDigFltrTimebaseRateDelegate();
        public delegate void ResetAIConvDigFltrTimebaseRateExDelegate(string deviceNames);
        public delegate void ResetAIConvDigFltrTimebaseSrcDelegate();
        public delegate void ResetAIConvDigFltrTimebaseSrcExDelegate(string deviceNames);
        public delegate void ResetAIConvDigSyncEnableDelegate();
        public delegate void ResetAIConvDigSyncEnableExDelegate(string deviceNames);
        public delegate void ResetAIConvRateDelegate();
        public delegate void ResetAIConvRateExDelegate(string deviceNames);
        public delegate void ResetAIConvSrcDelegate();
        public delegate void ResetAIConvSrcExDelegate(string deviceNames);
        public delegate void ResetAIConvTimebaseDivDelegate();
        public delegate void ResetAIConvTimebaseDivExDelegate(string deviceNames);
        public delegate void ResetAIConvTimebaseSrcDelegate();
        public delegate void ResetAIConvTimebaseSrcExDelegate(string deviceNames);
        /// <summary>
        /// After the AIConv group, resets return to the single channel-string form and keep it to
        /// the end of the list.
        /// </summary>
        public delegate void ResetAICouplingDelegate(string channel);
        public delegate void ResetAICurrentACRMSUnitsDelegate(string channel);
        public delegate void ResetAICurrentShuntLocDelegate(string channel);
        public delegate void ResetAICurrentShuntResistanceDelegate(string channel);
        public delegate void ResetAICurrentUnitsDelegate(string channel);
        public delegate void ResetAICustomScaleNameDelegate(string channel);
        public delegate void ResetAIDCOffsetDelegate(string channel);
        public delegate void ResetAIDataXferCustomThresholdDelegate(string channel);
        public delegate void ResetAIDataXferMaxRateDelegate(string channel);
        public delegate void ResetAIDataXferMechDelegate(string channel);
        public delegate void ResetAIDataXferReqCondDelegate(string channel);
        /// <summary>
        /// The digital filter resets cover bandpass, highpass, lowpass and notch frequencies,
        /// coefficients, order, response and type as separate delegates.
        /// </summary>
        public delegate void ResetAIDigFltrBandpassCenterFreqDelegate(string channel);
        public delegate void ResetAIDigFltrBandpassWidthDelegate(string channel);
        public delegate void ResetAIDigFltrCoeffDelegate(string channel);
        public delegate void ResetAIDigFltrEnableDelegate(string channel);
        public delegate void ResetAIDigFltrHighpassCutoffFreqDelegate(string channel);
        public delegate void ResetAIDigFltrLowpassCutoffFreqDelegate(string channel);
        public delegate void ResetAIDigFltrNotchCenterFreqDelegate(string channel);
        public delegate void ResetAIDigFltrNotchWidthDelegate(string channel);
        public delegate void ResetAIDigFltrOrderDelegate(string channel);
        public delegate void ResetAIDigFltrResponseDelegate(string channel);
        public delegate void ResetAIDigFltrTypeDelegate(string channel);
        public delegate void ResetAIDitherEnableDelegate(string channel);
        public delegate void ResetAIEddyCurrentProxProbeSensitivityDelegate(string channel);
        public delegate void ResetAIEddyCurrentProxProbeSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIEddyCurrentProxProbeUnitsDelegate(string channel);
        public delegate void ResetAIEnhancedAliasRejectionEnableDelegate(string channel);
        /// <summary>
        /// The excitation resets treat the actual value, source, sense and the use-for-scaling
        /// options as separate properties.
        /// </summary>
        public delegate void ResetAIExcitActualValDelegate(string channel);
        public delegate void ResetAIExcitDCorACDelegate(string channel);
        public delegate void ResetAIExcitIdleOutputBehaviorDelegate(string channel);
        public delegate void ResetAIExcitSenseDelegate(string channel);
        public delegate void ResetAIExcitSrcDelegate(string channel);
        public delegate void ResetAIExcitUseForScalingDelegate(string channel);
        public delegate void ResetAIExcitUseMultiplexedDelegate(string channel);
        public delegate void ResetAIExcitValDelegate(string channel);
        public delegate void ResetAIExcitVoltageOrCurrentDelegate(string channel);
        public delegate void ResetAIFilterDelayAdjustmentDelegate(string channel);
        public delegate void ResetAIFilterDelayUnitsDelegate(string channel);
        public delegate void ResetAIFilterEnableDelegate(string channel);
        public delegate void ResetAIFilterFreqDelegate(string channel);
        public delegate void ResetAIFilterOrderDelegate(string channel);
        public delegate void ResetAIFilterResponseDelegate(string channel);
        public delegate void ResetAIForceIEPESensorSensitivityDelegate(string channel);
        public delegate void ResetAIForceIEPESensorSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIForceReadFromChanDelegate(string channel);
        public delegate void ResetAIForceUnitsDelegate(string channel);
        public delegate void ResetAIFreqHystDelegate(string channel);
        public delegate void ResetAIFreqThreshVoltageDelegate(string channel);
        public delegate void ResetAIFreqUnitsDelegate(string channel);
        public delegate void ResetAIGainDelegate(string channel);
        public delegate void ResetAIImpedanceDelegate(string channel);
        /// <summary>
        /// The three input-limits fault-detect resets separate the enable flag from the lower and
        /// upper limits.
        /// </summary>
        public delegate void ResetAIInputLimitsFaultDetectEnableDelegate(string channel);
        public delegate void ResetAIInputLimitsFaultDetectLowerLimitDelegate(string channel);
        public delegate void ResetAIInputLimitsFaultDetectUpperLimitDelegate(string channel);
        public delegate void ResetAIInputSrcDelegate(string channel);
        public delegate void ResetAILVDTSensitivityDelegate(string channel);
        public delegate void ResetAILVDTSensitivityUnitsDelegate(string channel);
        public delegate void ResetAILVDTUnitsDelegate(string channel);
        public delegate void ResetAILeadWireResistanceDelegate(string channel);
        public delegate void ResetAILossyLSBRemovalCompressedSampSizeDelegate(string channel);
        public delegate void ResetAILowpassCutoffFreqDelegate(string channel);
        public delegate void ResetAILowpassEnableDelegate(string channel);
        public delegate void ResetAILowpassSwitchCapClkSrcDelegate(string channel);
        public delegate void ResetAILowpassSwitchCapExtClkDivDelegate(string channel);
        public delegate void ResetAILowpassSwitchCapExtClkFreqDelegate(string channel);
        public delegate void ResetAILowpassSwitchCapOutClkDivDelegate(string channel);
        /// <summary>
        /// ResetAIMaxDelegate and ResetAIMinDelegate are distinct from ResetAIRngHighDelegate and
        /// ResetAIRngLowDelegate, which are declared further down.
        /// </summary>
        public delegate void ResetAIMaxDelegate(string channel);
        public delegate void ResetAIMemMapEnableDelegate(string channel);
        public delegate void ResetAIMicrophoneSensitivityDelegate(string channel);
        public delegate void ResetAIMinDelegate(string channel);
        public delegate void ResetAIOpenChanDetectEnableDelegate(string channel);
        public delegate void ResetAIOpenThrmcplDetectEnableDelegate(string channel);
        public delegate void ResetAIOvercurrentDetectEnableDelegate(string channel);
        public delegate void ResetAIPowerSupplyFaultDetectEnableDelegate(string channel);
        public delegate void ResetAIPressureUnitsDelegate(string channel);
        public delegate void ResetAIProbeAttenDelegate(string channel);
        /// <summary>
        /// The RTD coefficient resets A, B and C and R0 are separate delegates from the RTD type
        /// reset.
        /// </summary>
        public delegate void ResetAIRTDADelegate(string channel);
        public delegate void ResetAIRTDBDelegate(string channel);
        public delegate void ResetAIRTDCDelegate(string channel);
        public delegate void ResetAIRTDR0Delegate(string channel);
        public delegate void ResetAIRTDTypeDelegate(string channel);
        public delegate void ResetAIRVDTSensitivityDelegate(string channel);
        public delegate void ResetAIRVDTSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIRVDTUnitsDelegate(string channel);
        public delegate void ResetAIRawDataCompressionTypeDelegate(string channel);
        public delegate void ResetAIRemoveFilterDelayDelegate(string channel);
        public delegate void ResetAIResistanceCfgDelegate(string channel);
        public delegate void ResetAIResistanceUnitsDelegate(string channel);
        public delegate void ResetAIRngHighDelegate(string channel);
        public delegate void ResetAIRngLowDelegate(string channel);
        public delegate void ResetAIRosetteStrainGageOrientationDelegate(string channel);
        public delegate void ResetAIRosetteStrainGageRosetteMeasTypeDelegate(string channel);
        public delegate void ResetAISampAndHoldEnableDelegate(string channel);
        public delegate void ResetAISensorPowerCfgDelegate(string channel);
        public delegate void ResetAISensorPowerTypeDelegate(string channel);
        public delegate void ResetAISensorPowerVoltageDelegate(string channel);
        public delegate void ResetAISoundPressureMaxSoundPressureLvlDelegate(string channel);
        public delegate void ResetAISoundPressureUnitsDelegate(string channel);
        public delegate void ResetAISoundPressuredBRefDelegate(string channel);
        /// <summary>
        /// The strain gage resets split configuration, force-read, gage factor and Poisson ratio
        /// into separate delegates.
        /// </summary>
        public delegate void ResetAIStrainGageCfgDelegate(string channel);
        public delegate void ResetAIStrainGageForceReadFromChanDelegate(string channel);
        public delegate void ResetAIStrainGageGageFactorDelegate(string channel);
        public delegate void ResetAIStrainGagePoissonRatioDelegate(string channel);
        public delegate void ResetAIStrainUnitsDelegate(string channel);
        public delegate void ResetAITempUnitsDelegate(string channel);
        public delegate void ResetAITermCfgDelegate(string channel);
        /// <summary>
        /// The Thrmcpl resets keep CJC value, lead offset voltage, scale type and type as separate
        /// delegates.
        /// </summary>
        public delegate void ResetAIThrmcplCJCValDelegate(string channel);
        public delegate void ResetAIThrmcplLeadOffsetVoltageDelegate(string channel);
        public delegate void ResetAIThrmcplScaleTypeDelegate(string channel);
        public delegate void ResetAIThrmcplTypeDelegate(string channel);
        public delegate void ResetAIThrmstrADelegate(string channel);
        public delegate void ResetAIThrmstrBDelegate(string channel);
        public delegate void ResetAIThrmstrCDelegate(string channel);
        public delegate void ResetAIThrmstrR1Delegate(string channel);
        public delegate void ResetAITorqueUnitsDelegate(string channel);
        public delegate void ResetAIUsbXferReqCountDelegate(string channel);
        public delegate void ResetAIUsbXferReqSizeDelegate(string channel);
        public delegate void ResetAIVelocityIEPESensorSensitivityDelegate(string channel);
        public delegate void ResetAIVelocityIEPESensorSensitivityUnitsDelegate(string channel);
        public delegate void ResetAIVelocityIEPESensordBRefDelegate(string channel);
        public delegate void ResetAIVelocityUnitsDelegate(string channel);
        public delegate void ResetAIVoltageACRMSUnitsDelegate(string channel);
        public delegate void ResetAIVoltageUnitsDelegate(string channel);
        public delegate void ResetAIVoltagedBRefDelegate(string channel);
        /// <summary>
        /// The AO resets start here with the same channel-string shape as the AI resets.
        /// </summary>
        public delegate void ResetAOCurrentUnitsDelegate(string channel);
        public delegate void ResetAOCustomScaleNameDelegate(string channel);
        public delegate void ResetAODACOffsetExtSrcDelegate(string channel);
        public delegate void ResetAODACOffsetSrcDelegate(string channel);
        public delegate void ResetAODACOffsetValDelegate(string channel);
        /// <summary>
        /// The last delegate in this list follows the same single channel-string shape as the other
        /// AO resets.
        /// </summary>
        public delegate void ResetAODACRefAllowConnToGndDelegate(string channel);
        #endregion
    }
}
