/*
 * Implements a block of IDaqTask members as a test double in which each interface method forwards
 * to a public, settable delegate property of the same name. Tests assign only the delegates they
 * need. When a property is left null, the null-conditional call skips it, so setters and resets do
 * nothing and getters return the value preset just before the call. Getters first write zero, a
 * default enum or null into their out parameter, and an assigned delegate then overwrites it. The
 * members here keep no state between calls, so a value given to a setter is not seen by the
 * matching getter unless the test's own delegates share storage.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Left null until a test assigns it. Assigning a lambda here is how a test observes the
        /// int the code under test writes; with no handler the value is dropped.
        /// </summary>
        public DaqTask.SetRealTimeReportMissedSampDelegate SetRealTimeReportMissedSamp { get; set; }
        /// <summary>
        /// This is an explicit interface implementation, so the method is reached only through an
        /// IDaqTask reference. Its name therefore does not clash with the property of the same name
        /// above.
        /// </summary>
        void IDaqTask.SetRealTimeReportMissedSamp(int data)
        {
            // The null-conditional reads the property once, so the call either runs the handler
            // with the caller's value or does nothing. An exception thrown by the handler reaches
            // the caller unchanged.
            SetRealTimeReportMissedSamp?.Invoke(data);
        }

        /// <summary>
        /// The handler takes no arguments, so it can only record that a reset happened, for example
        /// by incrementing a counter the test checks afterwards.
        /// </summary>
        public DaqTask.ResetRealTimeReportMissedSampDelegate ResetRealTimeReportMissedSamp { get; set; }
        void IDaqTask.ResetRealTimeReportMissedSamp()
        {
            ResetRealTimeReportMissedSamp?.Invoke();
        }

        /// <summary>
        /// The getter handler has an out parameter, so a test supplies the result by assigning it
        /// inside the lambda, as in (out WaitMode4 m) =&gt; m = chosenValue.
        /// </summary>
        public DaqTask.GetRealTimeWriteRecoveryModeDelegate GetRealTimeWriteRecoveryMode { get; set; }
        void IDaqTask.GetRealTimeWriteRecoveryMode(out WaitMode4 data)
        {
            // C# requires an out parameter to be assigned on every path, and the call below may be
            // skipped. This preset is therefore what the caller receives when no handler is set.
            // For an enum, default is the value whose underlying number is zero, whether or not a
            // member is defined for it.
            data = default(WaitMode4);
            // When a handler exists, the compiler makes it assign data before returning, so its
            // value replaces the preset rather than combining with it.
            GetRealTimeWriteRecoveryMode?.Invoke(out data);
        }

        public DaqTask.SetRealTimeWriteRecoveryModeDelegate SetRealTimeWriteRecoveryMode { get; set; }
        /// <summary>
        /// The enum value is passed through unchecked. A WaitMode4 holding an undefined underlying
        /// number reaches the handler as is.
        /// </summary>
        void IDaqTask.SetRealTimeWriteRecoveryMode(WaitMode4 data)
        {
            SetRealTimeWriteRecoveryMode?.Invoke(data);
        }

        public DaqTask.ResetRealTimeWriteRecoveryModeDelegate ResetRealTimeWriteRecoveryMode { get; set; }
        void IDaqTask.ResetRealTimeWriteRecoveryMode()
        {
            ResetRealTimeWriteRecoveryMode?.Invoke();
        }

        /// <summary>
        /// The BreakMode getter, setter and reset each have their own handler, so wiring one of the
        /// three does not wire the others.
        /// </summary>
        public DaqTask.GetSwitchScanBreakModeDelegate GetSwitchScanBreakMode { get; set; }
        void IDaqTask.GetSwitchScanBreakMode(out BreakMode data)
        {
            data = default(BreakMode);
            GetSwitchScanBreakMode?.Invoke(out data);
        }

        public DaqTask.SetSwitchScanBreakModeDelegate SetSwitchScanBreakMode { get; set; }
        void IDaqTask.SetSwitchScanBreakMode(BreakMode data)
        {
            SetSwitchScanBreakMode?.Invoke(data);
        }

        public DaqTask.ResetSwitchScanBreakModeDelegate ResetSwitchScanBreakMode { get; set; }
        void IDaqTask.ResetSwitchScanBreakMode()
        {
            ResetSwitchScanBreakMode?.Invoke();
        }

        /// <summary>
        /// If only this getter is wired, SetSwitchScanRepeatMode calls still vanish. For a round
        /// trip, a test can capture one local variable in both the getter and the setter lambdas.
        /// </summary>
        public DaqTask.GetSwitchScanRepeatModeDelegate GetSwitchScanRepeatMode { get; set; }
        void IDaqTask.GetSwitchScanRepeatMode(out SwitchScanRepeatMode data)
        {
            data = default(SwitchScanRepeatMode);
            GetSwitchScanRepeatMode?.Invoke(out data);
        }

        public DaqTask.SetSwitchScanRepeatModeDelegate SetSwitchScanRepeatMode { get; set; }
        void IDaqTask.SetSwitchScanRepeatMode(SwitchScanRepeatMode data)
        {
            SetSwitchScanRepeatMode?.Invoke(data);
        }

        public DaqTask.ResetSwitchScanRepeatModeDelegate ResetSwitchScanRepeatMode { get; set; }
        void IDaqTask.ResetSwitchScanRepeatMode()
        {
            ResetSwitchScanRepeatMode?.Invoke();
        }

        /// <summary>
        /// This one is read-only, with no setter or reset here, so the property can only supply a
        /// value to the caller.
        /// </summary>
        public DaqTask.GetSwitchScanWaitingForAdvDelegate GetSwitchScanWaitingForAdv { get; set; }
        void IDaqTask.GetSwitchScanWaitingForAdv(out int data)
        {
            // Presets 0, so an unwired call reports zero. A test that needs a nonzero result, say
            // 1, must assign a handler that writes it.
            data = 0;
            GetSwitchScanWaitingForAdv?.Invoke(out data);
        }

        /// <summary>
        /// Read-only string getter. With no handler the caller receives null, not an empty string,
        /// so code under test must cope with null when a test leaves this unset.
        /// </summary>
        public DaqTask.GetTaskNameDelegate GetTaskName { get; set; }
        void IDaqTask.GetTaskName(out string data)
        {
            data = default(string);
            GetTaskName?.Invoke(out data);
        }

        public DaqTask.GetTaskChannelsDelegate GetTaskChannels { get; set; }
        void IDaqTask.GetTaskChannels(out string data)
        {
            data = default(string);
            GetTaskChannels?.Invoke(out data);
        }

        /// <summary>
        /// Nothing here ties this count to the string returned by GetTaskChannels. A test that
        /// wires both must keep them consistent itself.
        /// </summary>
        public DaqTask.GetTaskNumChansDelegate GetTaskNumChans { get; set; }
        void IDaqTask.GetTaskNumChans(out uint data)
        {
            data = 0u;
            GetTaskNumChans?.Invoke(out data);
        }

        /// <summary>
        /// Like the channel pair, the device string and the device count come from separate
        /// handlers with no link between them. Unwired, the string reads as null and the count as
        /// 0u.
        /// </summary>
        public DaqTask.GetTaskDevicesDelegate GetTaskDevices { get; set; }
        void IDaqTask.GetTaskDevices(out string data)
        {
            data = default(string);
            GetTaskDevices?.Invoke(out data);
        }

        public DaqTask.GetTaskNumDevicesDelegate GetTaskNumDevices { get; set; }
        void IDaqTask.GetTaskNumDevices(out uint data)
        {
            data = 0u;
            GetTaskNumDevices?.Invoke(out data);
        }

        /// <summary>
        /// Completion is reported as an int rather than a bool. The unwired preset of 0 is what a
        /// caller gets unless a handler writes another value.
        /// </summary>
        public DaqTask.GetTaskCompleteDelegate GetTaskComplete { get; set; }
        void IDaqTask.GetTaskComplete(out int data)
        {
            data = 0;
            GetTaskComplete?.Invoke(out data);
        }

        /// <summary>
        /// The AcquisitionType trio follows the same pattern. An unwired getter yields
        /// default(AcquisitionType), the value with underlying number zero.
        /// </summary>
        public DaqTask.GetSampQuantSampModeDelegate GetSampQuantSampMode { get; set; }
        void IDaqTask.GetSampQuantSampMode(out AcquisitionType data)
        {
            data = default(AcquisitionType);
            GetSampQuantSampMode?.Invoke(out data);
        }

        public DaqTask.SetSampQuantSampModeDelegate SetSampQuantSampMode { get; set; }
        void IDaqTask.SetSampQuantSampMode(AcquisitionType data)
        {
            SetSampQuantSampMode?.Invoke(data);
        }

        public DaqTask.ResetSampQuantSampModeDelegate ResetSampQuantSampMode { get; set; }
        void IDaqTask.ResetSampQuantSampMode()
        {
            ResetSampQuantSampMode?.Invoke();
        }

        /// <summary>
        /// The sample count is a ulong, so a handler can return values above uint.MaxValue, for
        /// example 5,000,000,000. Unwired, it yields 0uL.
        /// </summary>
        public DaqTask.GetSampQuantSampPerChanDelegate GetSampQuantSampPerChan { get; set; }
        void IDaqTask.GetSampQuantSampPerChan(out ulong data)
        {
            data = 0uL;
            GetSampQuantSampPerChan?.Invoke(out data);
        }

        /// <summary>
        /// The ulong passes straight to the handler with no range check here, and zero is forwarded
        /// like any other value.
        /// </summary>
        public DaqTask.SetSampQuantSampPerChanDelegate SetSampQuantSampPerChan { get; set; }
        void IDaqTask.SetSampQuantSampPerChan(ulong data)
        {
            SetSampQuantSampPerChan?.Invoke(data);
        }

        public DaqTask.ResetSampQuantSampPerChanDelegate ResetSampQuantSampPerChan { get; set; }
        void IDaqTask.ResetSampQuantSampPerChan()
        {
            ResetSampQuantSampPerChan?.Invoke();
        }

        /// <summary>
        /// The SampleTimingType members are wired separately from the AcquisitionType members
        /// above, so setting one handler leaves the other three-member group untouched.
        /// </summary>
        public DaqTask.GetSampTimingTypeDelegate GetSampTimingType { get; set; }
        void IDaqTask.GetSampTimingType(out SampleTimingType data)
        {
            data = default(SampleTimingType);
            GetSampTimingType?.Invoke(out data);
        }

        public DaqTask.SetSampTimingTypeDelegate SetSampTimingType { get; set; }
        void IDaqTask.SetSampTimingType(SampleTimingType data)
        {
            SetSampTimingType?.Invoke(data);
        }

        public DaqTask.ResetSampTimingTypeDelegate ResetSampTimingType { get; set; }
        void IDaqTask.ResetSampTimingType()
        {
            ResetSampTimingType?.Invoke();
        }

        /// <summary>
        /// Worked case: after task.GetSampClkRate = (out double r) =&gt; r = 1000.0, a call through
        /// IDaqTask yields 1000.0. After the property is set back to null, the call yields 0.0
        /// again.
        /// </summary>
        public DaqTask.GetSampClkRateDelegate GetSampClkRate { get; set; }
        void IDaqTask.GetSampClkRate(out double data)
        {
            data = 0.0;
            GetSampClkRate?.Invoke(out data);
        }

        /// <summary>
        /// Every double, including NaN or a negative number, is forwarded unchanged, so any
        /// validation of the rate belongs in the handler the test supplies.
        /// </summary>
        public DaqTask.SetSampClkRateDelegate SetSampClkRate { get; set; }
        void IDaqTask.SetSampClkRate(double data)
        {
            SetSampClkRate?.Invoke(data);
        }

        public DaqTask.ResetSampClkRateDelegate ResetSampClkRate { get; set; }
        void IDaqTask.ResetSampClkRate()
        {
            ResetSampClkRate?.Invoke();
        }

        /// <summary>
        /// This getter is read-only and has its own handler, so the value it reports is fixed by
        /// the test and is not affected by SetSampClkRate calls.
        /// </summary>
        public DaqTask.GetSampClkMaxRateDelegate GetSampClkMaxRate { get; set; }
        void IDaqTask.GetSampClkMaxRate(out double data)
        {
            data = 0.0;
            GetSampClkMaxRate?.Invoke(out data);
        }

        public DaqTask.GetSampClkSrcDelegate GetSampClkSrc { get; set; }
        void IDaqTask.GetSampClkSrc(out string data)
        {
            data = default(string);
            GetSampClkSrc?.Invoke(out data);
        }

        public DaqTask.SetSampClkSrcDelegate SetSampClkSrc { get; set; }
        void IDaqTask.SetSampClkSrc(string data)
        {
            // A null string passed in here is forwarded to the handler like any other string;
            // nothing checks it first.
            SetSampClkSrc?.Invoke(data);
        }

        public DaqTask.ResetSampClkSrcDelegate ResetSampClkSrc { get; set; }
        void IDaqTask.ResetSampClkSrc()
        {
            ResetSampClkSrc?.Invoke();
        }

        /// <summary>
        /// Edge1 serves both this sample clock edge and the timebase edge further down, but each
        /// has its own handlers, so setting one edge does not change what the other reports.
        /// </summary>
        public DaqTask.GetSampClkActiveEdgeDelegate GetSampClkActiveEdge { get; set; }
        void IDaqTask.GetSampClkActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            GetSampClkActiveEdge?.Invoke(out data);
        }

        public DaqTask.SetSampClkActiveEdgeDelegate SetSampClkActiveEdge { get; set; }
        void IDaqTask.SetSampClkActiveEdge(Edge1 data)
        {
            SetSampClkActiveEdge?.Invoke(data);
        }

        public DaqTask.ResetSampClkActiveEdgeDelegate ResetSampClkActiveEdge { get; set; }
        void IDaqTask.ResetSampClkActiveEdge()
        {
            ResetSampClkActiveEdge?.Invoke();
        }

        /// <summary>
        /// The overrun and underflow handlers use different enum types, OverflowBehavior and
        /// UnderflowBehavior. Their delegate types therefore differ, and the compiler stops a test
        /// from assigning one handler to the other property.
        /// </summary>
        public DaqTask.GetSampClkOverrunBehaviorDelegate GetSampClkOverrunBehavior { get; set; }
        void IDaqTask.GetSampClkOverrunBehavior(out OverflowBehavior data)
        {
            data = default(OverflowBehavior);
            GetSampClkOverrunBehavior?.Invoke(out data);
        }

        public DaqTask.SetSampClkOverrunBehaviorDelegate SetSampClkOverrunBehavior { get; set; }
        void IDaqTask.SetSampClkOverrunBehavior(OverflowBehavior data)
        {
            SetSampClkOverrunBehavior?.Invoke(data);
        }

        public DaqTask.ResetSampClkOverrunBehaviorDelegate ResetSampClkOverrunBehavior { get; set; }
        void IDaqTask.ResetSampClkOverrunBehavior()
        {
            ResetSampClkOverrunBehavior?.Invoke();
        }

        public DaqTask.GetSampClkUnderflowBehaviorDelegate GetSampClkUnderflowBehavior { get; set; }
        void IDaqTask.GetSampClkUnderflowBehavior(out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            GetSampClkUnderflowBehavior?.Invoke(out data);
        }

        public DaqTask.SetSampClkUnderflowBehaviorDelegate SetSampClkUnderflowBehavior { get; set; }
        void IDaqTask.SetSampClkUnderflowBehavior(UnderflowBehavior data)
        {
            SetSampClkUnderflowBehavior?.Invoke(data);
        }

        public DaqTask.ResetSampClkUnderflowBehaviorDelegate ResetSampClkUnderflowBehavior { get; set; }
        void IDaqTask.ResetSampClkUnderflowBehavior()
        {
            ResetSampClkUnderflowBehavior?.Invoke();
        }

        /// <summary>
        /// The divider uses uint, so a handler can never receive a negative value. 0u is both the
        /// unwired result and a value the setter will forward.
        /// </summary>
        public DaqTask.GetSampClkTimebaseDivDelegate GetSampClkTimebaseDiv { get; set; }
        void IDaqTask.GetSampClkTimebaseDiv(out uint data)
        {
            data = 0u;
            GetSampClkTimebaseDiv?.Invoke(out data);
        }

        public DaqTask.SetSampClkTimebaseDivDelegate SetSampClkTimebaseDiv { get; set; }
        void IDaqTask.SetSampClkTimebaseDiv(uint data)
        {
            SetSampClkTimebaseDiv?.Invoke(data);
        }

        public DaqTask.ResetSampClkTimebaseDivDelegate ResetSampClkTimebaseDiv { get; set; }
        void IDaqTask.ResetSampClkTimebaseDiv()
        {
            ResetSampClkTimebaseDiv?.Invoke();
        }

        /// <summary>
        /// Read-only terminal string. If it is unwired, it reads as null.
        /// </summary>
        public DaqTask.GetSampClkTermDelegate GetSampClkTerm { get; set; }
        void IDaqTask.GetSampClkTerm(out string data)
        {
            data = default(string);
            GetSampClkTerm?.Invoke(out data);
        }

        /// <summary>
        /// This timebase rate is a double alongside the uint divider above. Nothing here derives
        /// one from the other, so a test that needs them related must compute that in its own
        /// handlers.
        /// </summary>
        public DaqTask.GetSampClkTimebaseRateDelegate GetSampClkTimebaseRate { get; set; }
        void IDaqTask.GetSampClkTimebaseRate(out double data)
        {
            data = 0.0;
            GetSampClkTimebaseRate?.Invoke(out data);
        }

        public DaqTask.SetSampClkTimebaseRateDelegate SetSampClkTimebaseRate { get; set; }
        void IDaqTask.SetSampClkTimebaseRate(double data)
        {
            SetSampClkTimebaseRate?.Invoke(data);
        }

        public DaqTask.ResetSampClkTimebaseRateDelegate ResetSampClkTimebaseRate { get; set; }
        void IDaqTask.ResetSampClkTimebaseRate()
        {
            ResetSampClkTimebaseRate?.Invoke();
        }

        public DaqTask.GetSampClkTimebaseSrcDelegate GetSampClkTimebaseSrc { get; set; }
        void IDaqTask.GetSampClkTimebaseSrc(out string data)
        {
            data = default(string);
            GetSampClkTimebaseSrc?.Invoke(out data);
        }

        public DaqTask.SetSampClkTimebaseSrcDelegate SetSampClkTimebaseSrc { get; set; }
        void IDaqTask.SetSampClkTimebaseSrc(string data)
        {
            SetSampClkTimebaseSrc?.Invoke(data);
        }

        public DaqTask.ResetSampClkTimebaseSrcDelegate ResetSampClkTimebaseSrc { get; set; }
        void IDaqTask.ResetSampClkTimebaseSrc()
        {
            ResetSampClkTimebaseSrc?.Invoke();
        }

        /// <summary>
        /// This second Edge1 trio is independent of the sample clock edge handlers above.
        /// </summary>
        public DaqTask.GetSampClkTimebaseActiveEdgeDelegate GetSampClkTimebaseActiveEdge { get; set; }
        void IDaqTask.GetSampClkTimebaseActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            GetSampClkTimebaseActiveEdge?.Invoke(out data);
        }

        public DaqTask.SetSampClkTimebaseActiveEdgeDelegate SetSampClkTimebaseActiveEdge { get; set; }
        void IDaqTask.SetSampClkTimebaseActiveEdge(Edge1 data)
        {
            SetSampClkTimebaseActiveEdge?.Invoke(data);
        }

        public DaqTask.ResetSampClkTimebaseActiveEdgeDelegate ResetSampClkTimebaseActiveEdge { get; set; }
        void IDaqTask.ResetSampClkTimebaseActiveEdge()
        {
            ResetSampClkTimebaseActiveEdge?.Invoke();
        }

        /// <summary>
        /// Another uint divider with its own handlers. It shares no storage with
        /// SampClkTimebaseDiv, so each must be wired on its own.
        /// </summary>
        public DaqTask.GetSampClkTimebaseMasterTimebaseDivDelegate GetSampClkTimebaseMasterTimebaseDiv { get; set; }
        void IDaqTask.GetSampClkTimebaseMasterTimebaseDiv(out uint data)
        {
            data = 0u;
            GetSampClkTimebaseMasterTimebaseDiv?.Invoke(out data);
        }

        public DaqTask.SetSampClkTimebaseMasterTimebaseDivDelegate SetSampClkTimebaseMasterTimebaseDiv { get; set; }
        void IDaqTask.SetSampClkTimebaseMasterTimebaseDiv(uint data)
        {
            SetSampClkTimebaseMasterTimebaseDiv?.Invoke(data);
        }

        public DaqTask.ResetSampClkTimebaseMasterTimebaseDivDelegate ResetSampClkTimebaseMasterTimebaseDiv { get; set; }
        void IDaqTask.ResetSampClkTimebaseMasterTimebaseDiv()
        {
            ResetSampClkTimebaseMasterTimebaseDiv?.Invoke();
        }

        public DaqTask.GetSampClkTimebaseTermDelegate GetSampClkTimebaseTerm { get; set; }
        void IDaqTask.GetSampClkTimebaseTerm(out string data)
        {
            data = default(string);
            GetSampClkTimebaseTerm?.Invoke(out data);
        }

        /// <summary>
        /// Enable flags in this group are ints, not bools, so a handler may write any int. The
        /// unwired preset is 0.
        /// </summary>
        public DaqTask.GetSampClkDigFltrEnableDelegate GetSampClkDigFltrEnable { get; set; }
        void IDaqTask.GetSampClkDigFltrEnable(out int data)
        {
            data = 0;
            GetSampClkDigFltrEnable?.Invoke(out data);
        }

        /// <summary>
        /// The int is forwarded as given, so values other than 0 and 1 reach the handler without
        /// being normalized.
        /// </summary>
        public DaqTask.SetSampClkDigFltrEnableDelegate SetSampClkDigFltrEnable { get; set; }
        void IDaqTask.SetSampClkDigFltrEnable(int data)
        {
            SetSampClkDigFltrEnable?.Invoke(data);
        }

        public DaqTask.ResetSampClkDigFltrEnableDelegate ResetSampClkDigFltrEnable { get; set; }
        void IDaqTask.ResetSampClkDigFltrEnable()
        {
            ResetSampClkDigFltrEnable?.Invoke();
        }

        /// <summary>
        /// The pulse width is a double. Unwired reads give 0.0, and the setter forwards any double
        /// unchanged.
        /// </summary>
        public DaqTask.GetSampClkDigFltrMinPulseWidthDelegate GetSampClkDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetSampClkDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            GetSampClkDigFltrMinPulseWidth?.Invoke(out data);
        }

        public DaqTask.SetSampClkDigFltrMinPulseWidthDelegate SetSampClkDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetSampClkDigFltrMinPulseWidth(double data)
        {
            SetSampClkDigFltrMinPulseWidth?.Invoke(data);
        }

        public DaqTask.ResetSampClkDigFltrMinPulseWidthDelegate ResetSampClkDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetSampClkDigFltrMinPulseWidth()
        {
            ResetSampClkDigFltrMinPulseWidth?.Invoke();
        }

        /// <summary>
        /// The filter timebase source is a string trio. An unwired read gives null.
        /// </summary>
        public DaqTask.GetSampClkDigFltrTimebaseSrcDelegate GetSampClkDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetSampClkDigFltrTimebaseSrc(out string data)
        {
            data = default(string);
            GetSampClkDigFltrTimebaseSrc?.Invoke(out data);
        }

        public DaqTask.SetSampClkDigFltrTimebaseSrcDelegate SetSampClkDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetSampClkDigFltrTimebaseSrc(string data)
        {
            SetSampClkDigFltrTimebaseSrc?.Invoke(data);
        }

        public DaqTask.ResetSampClkDigFltrTimebaseSrcDelegate ResetSampClkDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetSampClkDigFltrTimebaseSrc()
        {
            ResetSampClkDigFltrTimebaseSrc?.Invoke();
        }

        public DaqTask.GetSampClkDigFltrTimebaseRateDelegate GetSampClkDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetSampClkDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            GetSampClkDigFltrTimebaseRate?.Invoke(out data);
        }

        public DaqTask.SetSampClkDigFltrTimebaseRateDelegate SetSampClkDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetSampClkDigFltrTimebaseRate(double data)
        {
            SetSampClkDigFltrTimebaseRate?.Invoke(data);
        }

        public DaqTask.ResetSampClkDigFltrTimebaseRateDelegate ResetSampClkDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetSampClkDigFltrTimebaseRate()
        {
            ResetSampClkDigFltrTimebaseRate?.Invoke();
        }

        /// <summary>
        /// This flag is separate from the filter enable above. Setting one through its handler has
        /// no effect on what this getter reports.
        /// </summary>
        public DaqTask.GetSampClkDigSyncEnableDelegate GetSampClkDigSyncEnable { get; set; }
        void IDaqTask.GetSampClkDigSyncEnable(out int data)
        {
            data = 0;
            GetSampClkDigSyncEnable?.Invoke(out data);
        }

        public DaqTask.SetSampClkDigSyncEnableDelegate SetSampClkDigSyncEnable { get; set; }
        void IDaqTask.SetSampClkDigSyncEnable(int data)
        {
            SetSampClkDigSyncEnable?.Invoke(data);
        }

        public DaqTask.ResetSampClkDigSyncEnableDelegate ResetSampClkDigSyncEnable { get; set; }
        void IDaqTask.ResetSampClkDigSyncEnable()
        {
            ResetSampClkDigSyncEnable?.Invoke();
        }

        /// <summary>
        /// Another int flag with independent get, set and reset handlers. An unwired read gives 0.
        /// </summary>
        public DaqTask.GetSampClkWriteWfmUseInitialWfmDTDelegate GetSampClkWriteWfmUseInitialWfmDT { get; set; }
        void IDaqTask.GetSampClkWriteWfmUseInitialWfmDT(out int data)
        {
            data = 0;
            GetSampClkWriteWfmUseInitialWfmDT?.Invoke(out data);
        }

        public DaqTask.SetSampClkWriteWfmUseInitialWfmDTDelegate SetSampClkWriteWfmUseInitialWfmDT { get; set; }
        void IDaqTask.SetSampClkWriteWfmUseInitialWfmDT(int data)
        {
            SetSampClkWriteWfmUseInitialWfmDT?.Invoke(data);
        }

        public DaqTask.ResetSampClkWriteWfmUseInitialWfmDTDelegate ResetSampClkWriteWfmUseInitialWfmDT { get; set; }
        void IDaqTask.ResetSampClkWriteWfmUseInitialWfmDT()
        {
            ResetSampClkWriteWfmUseInitialWfmDT?.Invoke();
        }

        /// <summary>
        /// The delay is a double, forwarded and returned without conversion or clamping. An unwired
        /// read gives 0.0.
        /// </summary>
        public DaqTask.GetHshkDelayAfterXferDelegate GetHshkDelayAfterXfer { get; set; }
        void IDaqTask.GetHshkDelayAfterXfer(out double data)
        {
            data = 0.0;
            GetHshkDelayAfterXfer?.Invoke(out data);
        }

        public DaqTask.SetHshkDelayAfterXferDelegate SetHshkDelayAfterXfer { get; set; }
        void IDaqTask.SetHshkDelayAfterXfer(double data)
        {
            SetHshkDelayAfterXfer?.Invoke(data);
        }

        public DaqTask.ResetHshkDelayAfterXferDelegate ResetHshkDelayAfterXfer { get; set; }
        void IDaqTask.ResetHshkDelayAfterXfer()
        {
            ResetHshkDelayAfterXfer?.Invoke();
        }

        /// <summary>
        /// The HandshakeStartCondition trio works like the other enum trios. An unwired read gives
        /// the value with underlying number zero.
        /// </summary>
        public DaqTask.GetHshkStartCondDelegate GetHshkStartCond { get; set; }
        void IDaqTask.GetHshkStartCond(out HandshakeStartCondition data)
        {
            data = default(HandshakeStartCondition);
            GetHshkStartCond?.Invoke(out data);
        }

        public DaqTask.SetHshkStartCondDelegate SetHshkStartCond { get; set; }
        void IDaqTask.SetHshkStartCond(HandshakeStartCondition data)
        {
            SetHshkStartCond?.Invoke(data);
        }

        public DaqTask.ResetHshkStartCondDelegate ResetHshkStartCond { get; set; }
        void IDaqTask.ResetHshkStartCond()
        {
            ResetHshkStartCond?.Invoke();
        }

        public DaqTask.GetHshkSampleInputDataWhenDelegate GetHshkSampleInputDataWhen { get; set; }
        void IDaqTask.GetHshkSampleInputDataWhen(out SampleInputDataWhen data)
        {
            data = default(SampleInputDataWhen);
            GetHshkSampleInputDataWhen?.Invoke(out data);
        }

        public DaqTask.SetHshkSampleInputDataWhenDelegate SetHshkSampleInputDataWhen { get; set; }
        void IDaqTask.SetHshkSampleInputDataWhen(SampleInputDataWhen data)
        {
            SetHshkSampleInputDataWhen?.Invoke(data);
        }

        public DaqTask.ResetHshkSampleInputDataWhenDelegate ResetHshkSampleInputDataWhen { get; set; }
        void IDaqTask.ResetHshkSampleInputDataWhen()
        {
            ResetHshkSampleInputDataWhen?.Invoke();
        }

        /// <summary>
        /// The rising-edge channel list is a plain string passed through whole, with no splitting
        /// or parsing here.
        /// </summary>
        public DaqTask.GetChangeDetectDIRisingEdgePhysicalChansDelegate GetChangeDetectDIRisingEdgePhysicalChans { get; set; }
        void IDaqTask.GetChangeDetectDIRisingEdgePhysicalChans(out string data)
        {
            data = default(string);
            GetChangeDetectDIRisingEdgePhysicalChans?.Invoke(out data);
        }

        public DaqTask.SetChangeDetectDIRisingEdgePhysicalChansDelegate SetChangeDetectDIRisingEdgePhysicalChans { get; set; }
        void IDaqTask.SetChangeDetectDIRisingEdgePhysicalChans(string data)
        {
            SetChangeDetectDIRisingEdgePhysicalChans?.Invoke(data);
        }

        public DaqTask.ResetChangeDetectDIRisingEdgePhysicalChansDelegate ResetChangeDetectDIRisingEdgePhysicalChans { get; set; }
        void IDaqTask.ResetChangeDetectDIRisingEdgePhysicalChans()
        {
            ResetChangeDetectDIRisingEdgePhysicalChans?.Invoke();
        }

        /// <summary>
        /// This falling-edge channel getter has its own handler, independent of the rising-edge
        /// list. If it is unwired, it returns null.
        /// </summary>
        public DaqTask.GetChangeDetectDIFallingEdgePhysicalChansDelegate GetChangeDetectDIFallingEdgePhysicalChans { get; set; }
        void IDaqTask.GetChangeDetectDIFallingEdgePhysicalChans(out string data)
        {
            data = default(string);
            GetChangeDetectDIFallingEdgePhysicalChans?.Invoke(out data);
        }
    }
}
