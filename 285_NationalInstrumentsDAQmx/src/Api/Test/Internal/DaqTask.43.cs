/*
 * Declares, inside the test-side partial DaqTask class that implements IDaqTask, a set of public
 * nested delegate types, each matching one task operation by name and parameter list. Every
 * delegate here returns void, so any result comes back through out parameters only. Property
 * setters take one argument named data, watchdog setters add a lines string, and write operations
 * mirror their buffer and count parameters. The declarations hold no state and need no call order;
 * outside code refers to them as nested types, for example DaqTask.StartTaskDelegate.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    using System;
    using NationalInstruments.DAQmx.Api.Internal;

    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Single-value setters carry their value in a parameter named data, typed with the same
        /// enum or primitive the matching setter uses, here Edge1.
        /// </summary>
        public delegate void SetSampClkActiveEdgeDelegate(Edge1 data);
        /// <summary>
        /// Enable-style setters type data as int rather than bool, so a handler receives whatever
        /// integer the caller passes.
        /// </summary>
        public delegate void SetSampClkDigFltrEnableDelegate(int data);
        public delegate void SetSampClkDigFltrMinPulseWidthDelegate(Double data);
        public delegate void SetSampClkDigFltrTimebaseRateDelegate(Double data);
        public delegate void SetSampClkDigFltrTimebaseSrcDelegate(String data);
        public delegate void SetSampClkDigSyncEnableDelegate(int data);
        public delegate void SetSampClkOverrunBehaviorDelegate(OverflowBehavior data);
        public delegate void SetSampClkRateDelegate(Double data);
        public delegate void SetSampClkSrcDelegate(String data);
        public delegate void SetSampClkTimebaseActiveEdgeDelegate(Edge1 data);
        public delegate void SetSampClkTimebaseDivDelegate(UInt32 data);
        public delegate void SetSampClkTimebaseMasterTimebaseDivDelegate(UInt32 data);
        public delegate void SetSampClkTimebaseRateDelegate(Double data);
        public delegate void SetSampClkTimebaseSrcDelegate(String data);
        public delegate void SetSampClkUnderflowBehaviorDelegate(UnderflowBehavior data);
        public delegate void SetSampClkWriteWfmUseInitialWfmDTDelegate(int data);
        public delegate void SetSampQuantSampModeDelegate(AcquisitionType data);
        /// <summary>
        /// Samples per channel is UInt64 here, while timebase dividers and counts nearby use
        /// UInt32, so a handler cannot treat the two ranges alike.
        /// </summary>
        public delegate void SetSampQuantSampPerChanDelegate(UInt64 data);
        public delegate void SetSampTimingEngineDelegate(UInt32 data);
        public delegate void SetSampTimingTypeDelegate(SampleTimingType data);
        public delegate void SetStartTrigDelayDelegate(Double data);
        public delegate void SetStartTrigDelayUnitsDelegate(DigitalWidthUnits1 data);
        public delegate void SetStartTrigMaxNumTrigsToDetectDelegate(UInt32 data);
        public delegate void SetStartTrigRetriggerWinDelegate(Double data);
        public delegate void SetStartTrigRetriggerableDelegate(int data);
        public delegate void SetStartTrigTimescaleDelegate(Timescale2 data);
        public delegate void SetStartTrigTimestampEnableDelegate(int data);
        public delegate void SetStartTrigTimestampTimescaleDelegate(Timescale2 data);
        public delegate void SetStartTrigTrigWhenDelegate(DateTime data);
        public delegate void SetStartTrigTrigWinDelegate(Double data);
        public delegate void SetStartTrigTypeDelegate(TriggerType10 data);
        public delegate void SetSwitchScanBreakModeDelegate(BreakMode data);
        public delegate void SetSwitchScanRepeatModeDelegate(SwitchScanRepeatMode data);
        public delegate void SetSyncClkIntervalDelegate(UInt32 data);
        public delegate void SetSyncPulseMinDelayToStartDelegate(Double data);
        public delegate void SetSyncPulseResetDelayDelegate(Double data);
        public delegate void SetSyncPulseSrcDelegate(String data);
        public delegate void SetSyncPulseTimeTimescaleDelegate(Timescale2 data);
        public delegate void SetSyncPulseTimeWhenDelegate(DateTime data);
        public delegate void SetSyncPulseTypeDelegate(SyncPulseType data);
        public delegate void SetTriggerSyncTypeDelegate(SyncType data);
        /// <summary>
        /// Watchdog setters put the lines string before the value, so a handler sees the target
        /// lines first and then the state or level for them.
        /// </summary>
        public delegate void SetWatchdogAOExpirStateDelegate(String lines, Double data);
        public delegate void SetWatchdogAOOutputTypeDelegate(String lines, WatchdogAOExpirState data);
        public delegate void SetWatchdogCOExpirStateDelegate(String lines, WatchdogCOExpirState data);
        public delegate void SetWatchdogDOExpirStateDelegate(String lines, DigitalLineState data);
        public delegate void SetWatchdogExpirTrigTrigOnNetworkConnLossDelegate(int data);
        public delegate void SetWatchdogExpirTrigTypeDelegate(TriggerType4 data);
        public delegate void SetWatchdogTimeoutDelegate(Double data);
        public delegate void SetWriteOffsetDelegate(int data);
        public delegate void SetWriteRegenModeDelegate(RegenerationMode1 data);
        public delegate void SetWriteRelativeToDelegate(WriteRelativeTo data);
        public delegate void SetWriteSleepTimeDelegate(Double data);
        public delegate void SetWriteWaitModeDelegate(WaitMode2 data);
        /// <summary>
        /// Unlike the setters, this takes a file path string rather than a data argument.
        /// </summary>
        public delegate void StartNewFileDelegate(String filePath);
        /// <summary>
        /// Start and stop carry no arguments; TaskControl instead passes a TaskMode action.
        /// </summary>
        public delegate void StartTaskDelegate();
        public delegate void StopTaskDelegate();
        public delegate void TaskControlDelegate(TaskMode action);
        /// <summary>
        /// As the return type is void, a method matching this delegate must assign isLate before it
        /// returns, as C# requires for every out parameter.
        /// </summary>
        public delegate void WaitForNextSampleClockDelegate(Double timeout, out int isLate);
        /// <summary>
        /// The parameter name timestampEvent equals its lowercase type name; inside a handler the
        /// name refers to the parameter.
        /// </summary>
        public delegate void WaitForValidTimestampDelegate(timestampEvent timestampEvent, Double timeout, out DateTime timestamp);
        public delegate void WaitUntilTaskDoneDelegate(Double timeToWait);
        /// <summary>
        /// Array writes share one shape: samples per channel, an int autoStart, timeout, FillMode
        /// layout, the buffer, then an out count that each handler must set.
        /// </summary>
        public delegate void WriteAnalogF64Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, Double[] writeArray, out int sampsPerChanWritten);
        /// <summary>
        /// Scalar writes drop the sample count, the layout and the out count, taking just
        /// autoStart, timeout and one value.
        /// </summary>
        public delegate void WriteAnalogScalarF64Delegate(int autoStart, Double timeout, Double value);
        public delegate void WriteBinaryI16Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, Int16[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteBinaryI32Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, Int32[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteBinaryU16Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, UInt16[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteBinaryU32Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, UInt32[] writeArray, out int sampsPerChanWritten);
        /// <summary>
        /// Counter array writes use struct arrays and name their out count numSampsPerChanWritten
        /// rather than sampsPerChanWritten.
        /// </summary>
        public delegate void WriteCtrFreqDelegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, CtrFreq[] value, out int numSampsPerChanWritten);
        public delegate void WriteCtrFreqScalarDelegate(int autoStart, Double timeout, CtrFreq value);
        public delegate void WriteCtrTicksDelegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, CtrTick[] value, out int numSampsPerChanWritten);
        /// <summary>
        /// The ticks scalar passes high and low tick counts as two UInt32 values instead of one
        /// CtrTick.
        /// </summary>
        public delegate void WriteCtrTicksScalarDelegate(int autoStart, Double timeout, UInt32 highTicks, UInt32 lowTicks);
        public delegate void WriteCtrTimeDelegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, CtrTime[] value, out int numSampsPerChanWritten);
        public delegate void WriteCtrTimeScalarDelegate(int autoStart, Double timeout, CtrTime value);
        /// <summary>
        /// This signature matches WriteDigitalU8Delegate exactly, yet C# treats the two as distinct
        /// delegate types, and one cannot be assigned to a variable of the other.
        /// </summary>
        public delegate void WriteDigitalLinesDelegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, Byte[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteDigitalScalarU32Delegate(int autoStart, Double timeout, UInt32 value);
        public delegate void WriteDigitalU16Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, UInt16[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteDigitalU32Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, UInt32[] writeArray, out int sampsPerChanWritten);
        public delegate void WriteDigitalU8Delegate(int numSampsPerChan, int autoStart, Double timeout, FillMode dataLayout, Byte[] writeArray, out int sampsPerChanWritten);
        /// <summary>
        /// The raw write takes the buffer as object with a plain numSamps count and no FillMode, so
        /// the element type of the buffer is not fixed by the signature.
        /// </summary>
        public delegate void WriteRawDelegate(int numSamps, int autoStart, Double timeout, object writeArray, out int sampsPerChanWritten);
    }
}
