using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
#pragma warning disable 0067
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Hook for the buffered unsigned 32-bit digital write; leaving it null turns the write
        /// into a no-op that reports zero samples written.
        /// </summary>
        public WriteDigitalU32Delegate WriteDigitalU32 { get; set; }
        /// <summary>
        /// The interface method is implemented explicitly because C# does not allow a class to
        /// declare a method and a property with the same name; callers reach this forwarding body
        /// only through an IDaqTask reference.
        /// </summary>
        void IDaqTask.WriteDigitalU32(Int32 numSampsPerChan, Int32 autoStart, Double timeout, FillMode dataLayout, UInt32[] writeArray, out Int32 sampsPerChanWritten)
        {
            // C# requires an out parameter to be assigned on every path, and the null-conditional
            // call below may skip the delegate. For example, writing 100 samples with no delegate
            // set reports 0 written, while a delegate that assigns 100 makes the caller see 100.
            sampsPerChanWritten = 0;
            // The property is read once, so whichever delegate is current at that moment receives
            // all arguments unchanged, including the caller's array reference; any exception it
            // throws reaches the caller.
            WriteDigitalU32?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        /// <summary>
        /// Scalar variant with no out value, so an unset hook leaves the caller with no sign that
        /// anything happened.
        /// </summary>
        public WriteDigitalScalarU32Delegate WriteDigitalScalarU32 { get; set; }
        void IDaqTask.WriteDigitalScalarU32(Int32 autoStart, Double timeout, UInt32 value)
        {
            WriteDigitalScalarU32?.Invoke(autoStart, timeout, value);
        }

        /// <summary>
        /// Same pattern as the U32 write, but the samples arrive as a byte array.
        /// </summary>
        public WriteDigitalLinesDelegate WriteDigitalLines { get; set; }
        void IDaqTask.WriteDigitalLines(Int32 numSampsPerChan, Int32 autoStart, Double timeout, FillMode dataLayout, Byte[] writeArray, out Int32 sampsPerChanWritten)
        {
            // Preset so that an unset hook reports zero samples written.
            sampsPerChanWritten = 0;
            WriteDigitalLines?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        /// <summary>
        /// Buffered counter frequency write; the CtrFreq array goes to the delegate as given.
        /// </summary>
        public WriteCtrFreqDelegate WriteCtrFreq { get; set; }
        void IDaqTask.WriteCtrFreq(Int32 numSampsPerChan, Int32 autoStart, Double timeout, FillMode dataLayout, CtrFreq[] value, out Int32 numSampsPerChanWritten)
        {
            // Zero stands in for the written count whenever no delegate is assigned.
            numSampsPerChanWritten = 0;
            WriteCtrFreq?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, value, out numSampsPerChanWritten);
        }

        /// <summary>
        /// Single counter frequency sample forwarded with its auto-start flag and timeout.
        /// </summary>
        public WriteCtrFreqScalarDelegate WriteCtrFreqScalar { get; set; }
        void IDaqTask.WriteCtrFreqScalar(Int32 autoStart, Double timeout, CtrFreq value)
        {
            WriteCtrFreqScalar?.Invoke(autoStart, timeout, value);
        }

        /// <summary>
        /// Buffered counter time write, handled the same way as the frequency variant.
        /// </summary>
        public WriteCtrTimeDelegate WriteCtrTime { get; set; }
        void IDaqTask.WriteCtrTime(Int32 numSampsPerChan, Int32 autoStart, Double timeout, FillMode dataLayout, CtrTime[] value, out Int32 numSampsPerChanWritten)
        {
            // Keeps the out count defined when the hook is null.
            numSampsPerChanWritten = 0;
            WriteCtrTime?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, value, out numSampsPerChanWritten);
        }

        /// <summary>
        /// Scalar counter time write; with no delegate the call has no effect.
        /// </summary>
        public WriteCtrTimeScalarDelegate WriteCtrTimeScalar { get; set; }
        void IDaqTask.WriteCtrTimeScalar(Int32 autoStart, Double timeout, CtrTime value)
        {
            WriteCtrTimeScalar?.Invoke(autoStart, timeout, value);
        }

        /// <summary>
        /// Buffered counter tick write with CtrTick samples.
        /// </summary>
        public WriteCtrTicksDelegate WriteCtrTicks { get; set; }
        void IDaqTask.WriteCtrTicks(Int32 numSampsPerChan, Int32 autoStart, Double timeout, FillMode dataLayout, CtrTick[] value, out Int32 numSampsPerChanWritten)
        {
            // Default written count for the unset case.
            numSampsPerChanWritten = 0;
            WriteCtrTicks?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, value, out numSampsPerChanWritten);
        }

        /// <summary>
        /// High and low tick counts are passed as two separate values, in that order.
        /// </summary>
        public WriteCtrTicksScalarDelegate WriteCtrTicksScalar { get; set; }
        void IDaqTask.WriteCtrTicksScalar(Int32 autoStart, Double timeout, UInt32 highTicks, UInt32 lowTicks)
        {
            WriteCtrTicksScalar?.Invoke(autoStart, timeout, highTicks, lowTicks);
        }

        /// <summary>
        /// Raw write hook; the data is typed as object and passed through without inspection or
        /// conversion.
        /// </summary>
        public WriteRawDelegate WriteRaw { get; set; }
        void IDaqTask.WriteRaw(Int32 numSamps, Int32 autoStart, Double timeout, object writeArray, out Int32 sampsPerChanWritten)
        {
            // Zero is the result whenever no raw-write delegate is installed.
            sampsPerChanWritten = 0;
            WriteRaw?.Invoke(numSamps, autoStart, timeout, writeArray, out sampsPerChanWritten);
        }

        /// <summary>
        /// Reset hooks receive only the attribute identifier; nothing is stored here.
        /// </summary>
        public ResetWriteAttributeDelegate ResetWriteAttribute { get; set; }
        void IDaqTask.ResetWriteAttribute(Int32 attribute)
        {
            ResetWriteAttribute?.Invoke(attribute);
        }

        /// <summary>
        /// Signal export forwards the signal identifier and terminal name unchanged.
        /// </summary>
        public ExportSignalDelegate ExportSignal { get; set; }
        void IDaqTask.ExportSignal(ExportSignal signalID, String outputTerminal)
        {
            ExportSignal?.Invoke(signalID, outputTerminal);
        }

        public ResetExportedSignalAttributeDelegate ResetExportedSignalAttribute { get; set; }
        void IDaqTask.ResetExportedSignalAttribute(Int32 attribute)
        {
            ResetExportedSignalAttribute?.Invoke(attribute);
        }

        /// <summary>
        /// Input buffer sizing is forwarded as an unsigned per-channel sample count.
        /// </summary>
        public CfgInputBufferDelegate CfgInputBuffer { get; set; }
        void IDaqTask.CfgInputBuffer(UInt32 numSampsPerChan)
        {
            CfgInputBuffer?.Invoke(numSampsPerChan);
        }

        public CfgOutputBufferDelegate CfgOutputBuffer { get; set; }
        void IDaqTask.CfgOutputBuffer(UInt32 numSampsPerChan)
        {
            CfgOutputBuffer?.Invoke(numSampsPerChan);
        }

        /// <summary>
        /// Generic buffer attribute read whose value is typed as object.
        /// </summary>
        public GetBufferAttributeDelegate GetBufferAttribute { get; set; }
        void IDaqTask.GetBufferAttribute(Int32 attribute, out object value)
        {
            // With no delegate, the caller receives null and must handle it.
            value = null;
            GetBufferAttribute?.Invoke(attribute, out value);
        }

        public ResetBufferAttributeDelegate ResetBufferAttribute { get; set; }
        void IDaqTask.ResetBufferAttribute(Int32 attribute)
        {
            ResetBufferAttribute?.Invoke(attribute);
        }

        /// <summary>
        /// Switch scan attribute read, following the same object-valued pattern.
        /// </summary>
        public GetSwitchScanAttributeDelegate GetSwitchScanAttribute { get; set; }
        void IDaqTask.GetSwitchScanAttribute(Int32 attribute, out object value)
        {
            // Null is what the caller gets when the hook is unset.
            value = null;
            GetSwitchScanAttribute?.Invoke(attribute, out value);
        }

        public ResetSwitchScanAttributeDelegate ResetSwitchScanAttribute { get; set; }
        void IDaqTask.ResetSwitchScanAttribute(Int32 attribute)
        {
            ResetSwitchScanAttribute?.Invoke(attribute);
        }

        /// <summary>
        /// Parameterless hook; tests can assign it to record that it was called.
        /// </summary>
        public DisableAdvTrigDelegate DisableAdvTrig { get; set; }
        void IDaqTask.DisableAdvTrig()
        {
            DisableAdvTrig?.Invoke();
        }

        /// <summary>
        /// Digital edge trigger configuration passes the source string and edge enum straight
        /// through.
        /// </summary>
        public CfgDigEdgeAdvTrigDelegate CfgDigEdgeAdvTrig { get; set; }
        void IDaqTask.CfgDigEdgeAdvTrig(String triggerSource, Edge1 triggerEdge)
        {
            CfgDigEdgeAdvTrig?.Invoke(triggerSource, triggerEdge);
        }

        public SendSoftwareTriggerDelegate SendSoftwareTrigger { get; set; }
        void IDaqTask.SendSoftwareTrigger(SoftwareTrigger triggerID)
        {
            SendSoftwareTrigger?.Invoke(triggerID);
        }

        /// <summary>
        /// Watchdog control forwards only the requested action.
        /// </summary>
        public ControlWatchdogTaskDelegate ControlWatchdogTask { get; set; }
        void IDaqTask.ControlWatchdogTask(WDTTaskAction action)
        {
            ControlWatchdogTask?.Invoke(action);
        }

        /// <summary>
        /// Watchdog expiration states pass the channel list and the per-channel state array as
        /// given.
        /// </summary>
        public CfgWatchdogAOExpirStatesDelegate CfgWatchdogAOExpirStates { get; set; }
        void IDaqTask.CfgWatchdogAOExpirStates(string channelNames, AOExpirState[] value)
        {
            CfgWatchdogAOExpirStates?.Invoke(channelNames, value);
        }

        public CfgWatchdogCOExpirStatesDelegate CfgWatchdogCOExpirStates { get; set; }
        void IDaqTask.CfgWatchdogCOExpirStates(string channelNames, Int32[] expirStateArray)
        {
            CfgWatchdogCOExpirStates?.Invoke(channelNames, expirStateArray);
        }

        public CfgWatchdogDOExpirStatesDelegate CfgWatchdogDOExpirStates { get; set; }
        void IDaqTask.CfgWatchdogDOExpirStates(string channelNames, Int32[] expirStateArray)
        {
            CfgWatchdogDOExpirStates?.Invoke(channelNames, expirStateArray);
        }

        /// <summary>
        /// Watchdog attribute reset takes the line list before the attribute id, matching the
        /// delegate call order.
        /// </summary>
        public ResetWatchdogAttributeDelegate ResetWatchdogAttribute { get; set; }
        void IDaqTask.ResetWatchdogAttribute(string lines, Int32 attribute)
        {
            ResetWatchdogAttribute?.Invoke(lines, attribute);
        }

        /// <summary>
        /// Calibration hooks forward their arguments without validation, so range checks happen
        /// only inside whatever delegate a test supplies.
        /// </summary>
        public PerformBridgeOffsetNullingCalDelegate PerformBridgeOffsetNullingCal { get; set; }
        void IDaqTask.PerformBridgeOffsetNullingCal(string channel)
        {
            PerformBridgeOffsetNullingCal?.Invoke(channel);
        }

        public PerformBridgeOffsetNullingCalExDelegate PerformBridgeOffsetNullingCalEx { get; set; }
        /// <summary>
        /// The skip flag is an Int32 rather than a bool and is passed to the delegate unchanged.
        /// </summary>
        void IDaqTask.PerformBridgeOffsetNullingCalEx(string channel, Int32 skipUnsupportedChannels)
        {
            PerformBridgeOffsetNullingCalEx?.Invoke(channel, skipUnsupportedChannels);
        }

        public PerformThrmcplLeadOffsetNullingCalDelegate PerformThrmcplLeadOffsetNullingCal { get; set; }
        void IDaqTask.PerformThrmcplLeadOffsetNullingCal(string channel, Int32 skipUnsupportedChannels)
        {
            PerformThrmcplLeadOffsetNullingCal?.Invoke(channel, skipUnsupportedChannels);
        }

        public PerformStrainShuntCalDelegate PerformStrainShuntCal { get; set; }
        /// <summary>
        /// Shunt resistor value and location go to the delegate in parameter order.
        /// </summary>
        void IDaqTask.PerformStrainShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, Int32 skipUnsupportedChannels)
        {
            PerformStrainShuntCal?.Invoke(channel, shuntResistorValue, shuntResistorLocation, skipUnsupportedChannels);
        }

        public PerformStrainShuntCalExDelegate PerformStrainShuntCalEx { get; set; }
        /// <summary>
        /// Extended variant that adds resistor selection and source; the argument order matches the
        /// interface signature exactly.
        /// </summary>
        void IDaqTask.PerformStrainShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels)
        {
            PerformStrainShuntCalEx?.Invoke(channel, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, skipUnsupportedChannels);
        }

        public PerformBridgeShuntCalDelegate PerformBridgeShuntCal { get; set; }
        /// <summary>
        /// The bridge variant adds the bridge resistance between the shunt location and the skip
        /// flag.
        /// </summary>
        void IDaqTask.PerformBridgeShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, Int32 skipUnsupportedChannels)
        {
            PerformBridgeShuntCal?.Invoke(channel, shuntResistorValue, shuntResistorLocation, bridgeResistance, skipUnsupportedChannels);
        }

        public PerformBridgeShuntCalExDelegate PerformBridgeShuntCalEx { get; set; }
        void IDaqTask.PerformBridgeShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels)
        {
            PerformBridgeShuntCalEx?.Invoke(channel, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, bridgeResistance, skipUnsupportedChannels);
        }

        /// <summary>
        /// Sample-clock wait hook; tests can report lateness through the out value.
        /// </summary>
        public WaitForNextSampleClockDelegate WaitForNextSampleClock { get; set; }
        void IDaqTask.WaitForNextSampleClock(Double timeout, out Int32 isLate)
        {
            // An unset hook reports 0 for isLate, whatever the timeout.
            isLate = 0;
            WaitForNextSampleClock?.Invoke(timeout, out isLate);
        }

        public ResetRealTimeAttributeDelegate ResetRealTimeAttribute { get; set; }
        void IDaqTask.ResetRealTimeAttribute(Int32 attribute)
        {
            ResetRealTimeAttribute?.Invoke(attribute);
        }

        /// <summary>
        /// Save requests pass the name, author and numeric options to the hook without
        /// interpretation.
        /// </summary>
        public SaveTaskDelegate SaveTask { get; set; }
        void IDaqTask.SaveTask(String saveAs, String author, UInt32 options)
        {
            SaveTask?.Invoke(saveAs, author, options);
        }

        public SaveGlobalChanDelegate SaveGlobalChan { get; set; }
        void IDaqTask.SaveGlobalChan(string channelName, string saveAs, string author, uint options)
        {
            SaveGlobalChan?.Invoke(channelName, saveAs, author, options);
        }

        /// <summary>
        /// Buffer size getters follow a get/set/reset triple, each with its own independent hook.
        /// </summary>
        public GetBufInputBufSizeDelegate GetBufInputBufSize { get; set; }
        void IDaqTask.GetBufInputBufSize(out UInt32 data)
        {
            // Zero is returned when no getter delegate is assigned, so a test that never sets this
            // reads a size of 0.
            data = 0;
            GetBufInputBufSize?.Invoke(out data);
        }

        /// <summary>
        /// The setter stores nothing locally, so a later get returns 0 unless the test's delegates
        /// share state with each other.
        /// </summary>
        public SetBufInputBufSizeDelegate SetBufInputBufSize { get; set; }
        void IDaqTask.SetBufInputBufSize(UInt32 data)
        {
            SetBufInputBufSize?.Invoke(data);
        }

        public ResetBufInputBufSizeDelegate ResetBufInputBufSize { get; set; }
        void IDaqTask.ResetBufInputBufSize()
        {
            ResetBufInputBufSize?.Invoke();
        }

        /// <summary>
        /// Onboard input buffer size read; defaults to 0 when unset.
        /// </summary>
        public GetBufInputOnbrdBufSizeDelegate GetBufInputOnbrdBufSize { get; set; }
        void IDaqTask.GetBufInputOnbrdBufSize(out UInt32 data)
        {
            // Keeps the out value defined for the null-hook path.
            data = 0;
            GetBufInputOnbrdBufSize?.Invoke(out data);
        }

        public GetBufOutputBufSizeDelegate GetBufOutputBufSize { get; set; }
        void IDaqTask.GetBufOutputBufSize(out UInt32 data)
        {
            // An unset output size getter also yields 0.
            data = 0;
            GetBufOutputBufSize?.Invoke(out data);
        }

        public SetBufOutputBufSizeDelegate SetBufOutputBufSize { get; set; }
        void IDaqTask.SetBufOutputBufSize(UInt32 data)
        {
            SetBufOutputBufSize?.Invoke(data);
        }

        public ResetBufOutputBufSizeDelegate ResetBufOutputBufSize { get; set; }
        void IDaqTask.ResetBufOutputBufSize()
        {
            ResetBufOutputBufSize?.Invoke();
        }

        /// <summary>
        /// Onboard output buffer size read, following the same pattern.
        /// </summary>
        public GetBufOutputOnbrdBufSizeDelegate GetBufOutputOnbrdBufSize { get; set; }
        void IDaqTask.GetBufOutputOnbrdBufSize(out UInt32 data)
        {
            // Zero unless a delegate assigns another value.
            data = 0;
            GetBufOutputOnbrdBufSize?.Invoke(out data);
        }

        public SetBufOutputOnbrdBufSizeDelegate SetBufOutputOnbrdBufSize { get; set; }
        void IDaqTask.SetBufOutputOnbrdBufSize(UInt32 data)
        {
            SetBufOutputOnbrdBufSize?.Invoke(data);
        }

        public ResetBufOutputOnbrdBufSizeDelegate ResetBufOutputOnbrdBufSize { get; set; }
        void IDaqTask.ResetBufOutputOnbrdBufSize()
        {
            ResetBufOutputOnbrdBufSize?.Invoke();
        }

        /// <summary>
        /// Per-channel analog input attribute hooks take the channel string as their first
        /// argument.
        /// </summary>
        public GetAIMaxDelegate GetAIMax { get; set; }
        void IDaqTask.GetAIMax(String channel, out Double data)
        {
            // An unset hook reads a maximum of 0.0.
            data = 0;
            GetAIMax?.Invoke(channel, out data);
        }

        public SetAIMaxDelegate SetAIMax { get; set; }
        /// <summary>
        /// Setting the maximum records nothing here, so GetAIMax does not observe it unless the
        /// test wires both hooks together.
        /// </summary>
        void IDaqTask.SetAIMax(String channel, Double data)
        {
            SetAIMax?.Invoke(channel, data);
        }

        public ResetAIMaxDelegate ResetAIMax { get; set; }
        void IDaqTask.ResetAIMax(String channel)
        {
            ResetAIMax?.Invoke(channel);
        }

        public GetAIMinDelegate GetAIMin { get; set; }
        void IDaqTask.GetAIMin(String channel, out Double data)
        {
            // An unset minimum also reads as 0.0, so a test that sets neither hook sees a min
            // equal to the max.
            data = 0;
            GetAIMin?.Invoke(channel, out data);
        }

        public SetAIMinDelegate SetAIMin { get; set; }
        void IDaqTask.SetAIMin(String channel, Double data)
        {
            SetAIMin?.Invoke(channel, data);
        }

        public ResetAIMinDelegate ResetAIMin { get; set; }
        void IDaqTask.ResetAIMin(String channel)
        {
            ResetAIMin?.Invoke(channel);
        }
 
        /// <summary>
        /// String-valued attribute read for the custom scale name.
        /// </summary>
        public GetAICustomScaleNameDelegate GetAICustomScaleName { get; set; }
        void IDaqTask.GetAICustomScaleName(String channel, out String data)
        {
            // Null, not an empty string, is returned when no hook is set.
            data = null;
            GetAICustomScaleName?.Invoke(channel, out data);
        }

        public SetAICustomScaleNameDelegate SetAICustomScaleName { get; set; }
        void IDaqTask.SetAICustomScaleName(String channel, String data)
        {
            SetAICustomScaleName?.Invoke(channel, data);
        }

        public ResetAICustomScaleNameDelegate ResetAICustomScaleName { get; set; }
        void IDaqTask.ResetAICustomScaleName(String channel)
        {
            ResetAICustomScaleName?.Invoke(channel);
        }

        /// <summary>
        /// Enum-valued read for the measurement type.
        /// </summary>
        public GetAIMeasTypeDelegate GetAIMeasType { get; set; }
        void IDaqTask.GetAIMeasType(String channel, out AIMeasurementType data)
        {
            // default(T) for an enum is the value whose underlying number is 0, which may or may
            // not be a named member.
            data = default(AIMeasurementType);
            GetAIMeasType?.Invoke(channel, out data);
        }

        public GetAIVoltageUnitsDelegate GetAIVoltageUnits { get; set; }
        void IDaqTask.GetAIVoltageUnits(String channel, out VoltageUnits1 data)
        {
            // The unset result is the zero value of VoltageUnits1.
            data = default(VoltageUnits1);
            GetAIVoltageUnits?.Invoke(channel, out data);
        }

        public SetAIVoltageUnitsDelegate SetAIVoltageUnits { get; set; }
        void IDaqTask.SetAIVoltageUnits(String channel, VoltageUnits1 data)
        {
            SetAIVoltageUnits?.Invoke(channel, data);
        }

        public ResetAIVoltageUnitsDelegate ResetAIVoltageUnits { get; set; }
        void IDaqTask.ResetAIVoltageUnits(String channel)
        {
            ResetAIVoltageUnits?.Invoke(channel);
        }

        public GetAIVoltagedBRefDelegate GetAIVoltagedBRef { get; set; }
        void IDaqTask.GetAIVoltagedBRef(String channel, out Double data)
        {
            // The dB reference reads as 0.0 when the hook is null.
            data = 0;
            GetAIVoltagedBRef?.Invoke(channel, out data);
        }

        public SetAIVoltagedBRefDelegate SetAIVoltagedBRef { get; set; }
        void IDaqTask.SetAIVoltagedBRef(String channel, Double data)
        {
            SetAIVoltagedBRef?.Invoke(channel, data);
        }

        public ResetAIVoltagedBRefDelegate ResetAIVoltagedBRef { get; set; }
        void IDaqTask.ResetAIVoltagedBRef(String channel)
        {
            ResetAIVoltagedBRef?.Invoke(channel);
        }

        public GetAIVoltageACRMSUnitsDelegate GetAIVoltageACRMSUnits { get; set; }
        void IDaqTask.GetAIVoltageACRMSUnits(String channel, out VoltageUnits1 data)
        {
            // AC RMS units share the VoltageUnits1 type and the same zero default.
            data = default(VoltageUnits1);
            GetAIVoltageACRMSUnits?.Invoke(channel, out data);
        }

        public SetAIVoltageACRMSUnitsDelegate SetAIVoltageACRMSUnits { get; set; }
        void IDaqTask.SetAIVoltageACRMSUnits(String channel, VoltageUnits1 data)
        {
            SetAIVoltageACRMSUnits?.Invoke(channel, data);
        }

        public ResetAIVoltageACRMSUnitsDelegate ResetAIVoltageACRMSUnits { get; set; }
        void IDaqTask.ResetAIVoltageACRMSUnits(String channel)
        {
            ResetAIVoltageACRMSUnits?.Invoke(channel);
        }

        public GetAITempUnitsDelegate GetAITempUnits { get; set; }
        void IDaqTask.GetAITempUnits(String channel, out TemperatureUnits1 data)
        {
            // Temperature units default to the zero value of TemperatureUnits1.
            data = default(TemperatureUnits1);
            GetAITempUnits?.Invoke(channel, out data);
        }

        public SetAITempUnitsDelegate SetAITempUnits { get; set; }
        void IDaqTask.SetAITempUnits(String channel, TemperatureUnits1 data)
        {
            SetAITempUnits?.Invoke(channel, data);
        }

        public ResetAITempUnitsDelegate ResetAITempUnits { get; set; }
        void IDaqTask.ResetAITempUnits(String channel)
        {
            ResetAITempUnits?.Invoke(channel);
        }

        public GetAIThrmcplTypeDelegate GetAIThrmcplType { get; set; }
        void IDaqTask.GetAIThrmcplType(String channel, out ThermocoupleType1 data)
        {
            // The thermocouple type defaults to the zero value of ThermocoupleType1 when unset.
            data = default(ThermocoupleType1);
            GetAIThrmcplType?.Invoke(channel, out data);
        }

        public SetAIThrmcplTypeDelegate SetAIThrmcplType { get; set; }
        void IDaqTask.SetAIThrmcplType(String channel, ThermocoupleType1 data)
        {
            SetAIThrmcplType?.Invoke(channel, data);
        }

        public ResetAIThrmcplTypeDelegate ResetAIThrmcplType { get; set; }
        void IDaqTask.ResetAIThrmcplType(String channel)
        {
            ResetAIThrmcplType?.Invoke(channel);
        }

        public GetAIThrmcplScaleTypeDelegate GetAIThrmcplScaleType { get; set; }
        void IDaqTask.GetAIThrmcplScaleType(String channel, out ScaleType2 data)
        {
            // The scale type read yields default(ScaleType2) without a delegate.
            data = default(ScaleType2);
            GetAIThrmcplScaleType?.Invoke(channel, out data);
        }

        public SetAIThrmcplScaleTypeDelegate SetAIThrmcplScaleType { get; set; }
        void IDaqTask.SetAIThrmcplScaleType(String channel, ScaleType2 data)
        {
            SetAIThrmcplScaleType?.Invoke(channel, data);
        }

        public ResetAIThrmcplScaleTypeDelegate ResetAIThrmcplScaleType { get; set; }
        void IDaqTask.ResetAIThrmcplScaleType(String channel)
        {
            ResetAIThrmcplScaleType?.Invoke(channel);
        }

        public GetAIThrmcplCJCSrcDelegate GetAIThrmcplCJCSrc { get; set; }
        void IDaqTask.GetAIThrmcplCJCSrc(String channel, out CJCSource1 data)
        {
            // The CJC source read yields the zero value of CJCSource1 when the hook is absent.
            data = default(CJCSource1);
            GetAIThrmcplCJCSrc?.Invoke(channel, out data);
        }

        public GetAIThrmcplCJCValDelegate GetAIThrmcplCJCVal { get; set; }
        void IDaqTask.GetAIThrmcplCJCVal(String channel, out Double data)
        {
            // The CJC value reads as 0.0 with no delegate.
            data = 0;
            GetAIThrmcplCJCVal?.Invoke(channel, out data);
        }

        public SetAIThrmcplCJCValDelegate SetAIThrmcplCJCVal { get; set; }
        void IDaqTask.SetAIThrmcplCJCVal(String channel, Double data)
        {
            SetAIThrmcplCJCVal?.Invoke(channel, data);
        }

        public ResetAIThrmcplCJCValDelegate ResetAIThrmcplCJCVal { get; set; }
        void IDaqTask.ResetAIThrmcplCJCVal(String channel)
        {
            ResetAIThrmcplCJCVal?.Invoke(channel);
        }

        public GetAIThrmcplCJCChanDelegate GetAIThrmcplCJCChan { get; set; }
        void IDaqTask.GetAIThrmcplCJCChan(String channel, out String data)
        {
            // The CJC channel name is null when unset, matching the other string reads.
            data = null;
            GetAIThrmcplCJCChan?.Invoke(channel, out data);
        }

        public GetAIRTDTypeDelegate GetAIRTDType { get; set; }
        void IDaqTask.GetAIRTDType(String channel, out RTDType1 data)
        {
            // The RTD type defaults to the zero value of RTDType1.
            data = default(RTDType1);
            GetAIRTDType?.Invoke(channel, out data);
        }

        public SetAIRTDTypeDelegate SetAIRTDType { get; set; }
        void IDaqTask.SetAIRTDType(String channel, RTDType1 data)
        {
            SetAIRTDType?.Invoke(channel, data);
        }

        public ResetAIRTDTypeDelegate ResetAIRTDType { get; set; }
        void IDaqTask.ResetAIRTDType(String channel)
        {
            ResetAIRTDType?.Invoke(channel);
        }

        public GetAIRTDR0Delegate GetAIRTDR0 { get; set; }
        void IDaqTask.GetAIRTDR0(String channel, out Double data)
        {
            // R0 reads as 0.0 when the hook is null, so tests checking resistance math must assign
            // GetAIRTDR0.
            data = 0;
            GetAIRTDR0?.Invoke(channel, out data);
        }
    }
}
