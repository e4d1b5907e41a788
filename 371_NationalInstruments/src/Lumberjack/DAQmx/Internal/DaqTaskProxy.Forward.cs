/*
 * Completes the task proxy's IDaqTask surface in three ways. Three channel-scoped M Series
 * compatibility members pass straight through to Attributes.Channel with the caller's channel
 * string. Attributes that take no channel argument share one pattern. Each setter calls
 * TaskConfigBuilder.AddTaskAttribute with the Id member cast to long, then
 * TaskQueryManager.AddQueryAttribute with the same member. Each getter calls
 * TaskQueryManager.GetAttributeValue with that member and the getter's out type, and each reset
 * calls TaskConfigBuilder.RemoveTaskAttribute. Every remaining member throws the
 * NotSupportedException built by Unsupported before touching either helper.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.DAQmx.Api.Internal;
    using Api = NationalInstruments.DAQmx.Api.Internal;
    using Id = NationalInstruments.DAQmx.Internal.Id;

    // Written new (declared in no file): the members of IDaqTask that none of the task proxy's pieces holds.
    // An attribute the task's attribute tables hold is forwarded to them, as the pieces do. An attribute with a code in the
    // driver's id list is staged in the task's JSON configuration and read back from the engine's answer, as the tables'
    // own members do. The rest (reads, writes, events, calibrations, TEDS channels, per-device timing and the other
    // attributes without a code) is work the JSON task does not describe: it stops with NotSupportedException.
    internal abstract partial class DaqTaskProxy
    {
        /// <summary>
        /// Unlike the id-based members below, this one takes a channel string, so it goes to
        /// Attributes.Channel rather than to TaskQueryManager. The channel name passes through
        /// unchanged, and the out parameter is filled by that object. Whatever Attributes.Channel
        /// does with a null, empty or unknown channel is what the caller gets; nothing here checks
        /// the string first.
        /// </summary>
        public void GetMSeriesLegacyCompatibility(string channel, out int data) => Attributes.Channel.GetMSeriesLegacyCompatibility(channel, out data);
        /// <summary>
        /// Clears the per-channel value through the same Attributes.Channel object that the getter
        /// and setter beside it use. All three stay on one object for a given channel string, and
        /// no TaskConfigBuilder or TaskQueryManager call is made on this path.
        /// </summary>
        public void ResetMSeriesLegacyCompatibility(string channel) => Attributes.Channel.ResetMSeriesLegacyCompatibility(channel);
        /// <summary>
        /// Passes the int straight on with no range check. Any value, including ones other than 0
        /// and 1, reaches Attributes.Channel exactly as given, together with the unmodified channel
        /// string.
        /// </summary>
        public void SetMSeriesLegacyCompatibility(string channel, int data) => Attributes.Channel.SetMSeriesLegacyCompatibility(channel, data);

        /// <summary>
        /// Each getter from here through GetWatchdogTimeout is a single call. It asks
        /// TaskQueryManager.GetAttributeValue for the value under one Id member, with the type
        /// argument fixed to the out parameter's type, and assigns the result to data. Here
        /// Id.DigEdgeWatchdogExpirTrigEdge is read as Edge1, the same type
        /// SetDigEdgeWatchdogExpirTrigEdge stages. If GetAttributeValue throws, the exception
        /// propagates and data is never assigned.
        /// </summary>
        public void GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data) => data = TaskQueryManager.GetAttributeValue<Edge1>(Id.DigEdgeWatchdogExpirTrigEdge);
        /// <summary>
        /// Returns the watchdog trigger source exactly as GetAttributeValue&lt;string&gt; yields
        /// it. This method does no trimming or null replacement, so a null or empty string from
        /// TaskQueryManager reaches the caller unchanged.
        /// </summary>
        public void GetDigEdgeWatchdogExpirTrigSrc(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.DigEdgeWatchdogExpirTrigSrc);
        /// <summary>
        /// Output-terminal getters such as this one and the next read strings. The type argument is
        /// string so it matches the string that the terminal setter for the same id hands to
        /// TaskConfigBuilder.
        /// </summary>
        public void GetExported10MHzRefClkOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.Exported10MHzRefClkOutputTerm);
        public void GetExported20MHzTimebaseOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.Exported20MHzTimebaseOutputTerm);
        /// <summary>
        /// Reads the AI convert clock output terminal under Id.ExportedAIConvClkOutputTerm. Like
        /// every terminal getter here, it does nothing beyond the single TaskQueryManager call.
        /// </summary>
        public void GetExportedAIConvClkOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedAIConvClkOutputTerm);
        /// <summary>
        /// Reads the convert clock pulse polarity as Polarity2. No TaskConfigBuilder call in these
        /// members uses this id, so its value comes solely through TaskQueryManager.
        /// </summary>
        public void GetExportedAIConvClkPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedAIConvClkPulsePolarity);
        /// <summary>
        /// The AI hold-complete event is split across two Id members, a string terminal here and a
        /// Polarity2 polarity on the next line. Each is requested by its own call, so a caller who
        /// needs both makes two reads.
        /// </summary>
        public void GetExportedAIHoldCmpltEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedAIHoldCmpltEventOutputTerm);
        public void GetExportedAIHoldCmpltEventPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedAIHoldCmpltEventPulsePolarity);
        /// <summary>
        /// Advance-complete event attributes use three separate ids: terminal as string, polarity
        /// as Polarity2 and pulse width as double. Each getter reads only its own id, and nothing
        /// here assembles them into one configuration.
        /// </summary>
        public void GetExportedAdvCmpltEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedAdvCmpltEventOutputTerm);
        public void GetExportedAdvCmpltEventPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedAdvCmpltEventPulsePolarity);
        /// <summary>
        /// Reads the advance-complete pulse width as a double and does no unit conversion in this
        /// method. For example, after SetExportedAdvCmpltEventPulseWidth(0.001) has staged 0.001
        /// under Id.ExportedAdvCmpltEventPulseWidth, this getter requests that same id with type
        /// double.
        /// </summary>
        public void GetExportedAdvCmpltEventPulseWidth(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedAdvCmpltEventPulseWidth);
        /// <summary>
        /// Advance trigger output terminal, read as a string under its own Id member, independent
        /// of the width and units ids below.
        /// </summary>
        public void GetExportedAdvTrigOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedAdvTrigOutputTerm);
        /// <summary>
        /// Advance trigger pulse polarity, read as Polarity2. No setter or reset in these members
        /// uses Id.ExportedAdvTrigPulsePolarity, so TaskQueryManager is the only source of this
        /// value.
        /// </summary>
        public void GetExportedAdvTrigPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedAdvTrigPulsePolarity);
        /// <summary>
        /// The advance trigger pulse width is a bare double. Its unit lives under a separate
        /// DigitalWidthUnits3 id on the next line, and nothing here combines the two values.
        /// </summary>
        public void GetExportedAdvTrigPulseWidth(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedAdvTrigPulseWidth);
        /// <summary>
        /// Reads the width units as DigitalWidthUnits3, the same enum
        /// SetExportedAdvTrigPulseWidthUnits passes. A different enum in the type argument would
        /// request the id as a type other than the one staged.
        /// </summary>
        public void GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data) => data = TaskQueryManager.GetAttributeValue<DigitalWidthUnits3>(Id.ExportedAdvTrigPulseWidthUnits);
        /// <summary>
        /// The change-detection event has a string terminal and a Polarity2 polarity under two ids.
        /// Each is read on its own with a single TaskQueryManager call.
        /// </summary>
        public void GetExportedChangeDetectEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedChangeDetectEventOutputTerm);
        public void GetExportedChangeDetectEventPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedChangeDetectEventPulsePolarity);
        /// <summary>
        /// The counter-output event's output behavior is read as ExportActions2. The handshake
        /// event uses ExportActions5 and the sample clock uses ExportActions3. Each getter's type
        /// argument matches the enum its own setter passes, and the three enums are not
        /// interchangeable between these ids.
        /// </summary>
        public void GetExportedCtrOutEventOutputBehavior(out ExportActions2 data) => data = TaskQueryManager.GetAttributeValue<ExportActions2>(Id.ExportedCtrOutEventOutputBehavior);
        public void GetExportedCtrOutEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedCtrOutEventOutputTerm);
        /// <summary>
        /// Counter output event pulse polarity, read as Polarity2 like the other pulse-polarity
        /// getters in this block.
        /// </summary>
        public void GetExportedCtrOutEventPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedCtrOutEventPulsePolarity);
        /// <summary>
        /// The toggle idle state is a Level1, not a Polarity2 like the pulse polarity on the line
        /// above, and the getter requests exactly that type.
        /// </summary>
        public void GetExportedCtrOutEventToggleIdleState(out Level1 data) => data = TaskQueryManager.GetAttributeValue<Level1>(Id.ExportedCtrOutEventToggleIdleState);
        /// <summary>
        /// The data-active event is described by an active level (Polarity2) and an output terminal
        /// (string), stored under separate ids.
        /// </summary>
        public void GetExportedDataActiveEventLvlActiveLvl(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedDataActiveEventLvlActiveLvl);
        public void GetExportedDataActiveEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedDataActiveEventOutputTerm);
        /// <summary>
        /// Divided sample-clock timebase terminal, read as a string under
        /// Id.ExportedDividedSampClkTimebaseOutputTerm.
        /// </summary>
        public void GetExportedDividedSampClkTimebaseOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedDividedSampClkTimebaseOutputTerm);
        /// <summary>
        /// The handshake event group runs over the next several getters: delay, interlocked
        /// assert-on-start, asserted level, deassert delay, output behavior, terminal, polarity and
        /// width. Each has its own id and type. This delay is a double returned without scaling.
        /// </summary>
        public void GetExportedHshkEventDelay(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedHshkEventDelay);
        /// <summary>
        /// Assert-on-start is kept as an int in both this getter and its setter. No bool conversion
        /// happens in either direction; the int travels as is.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertOnStart(out int data) => data = TaskQueryManager.GetAttributeValue<int>(Id.ExportedHshkEventInterlockedAssertOnStart);
        /// <summary>
        /// The interlocked asserted level is a Level1, matching the Level1 that
        /// SetExportedHshkEventInterlockedAssertedLvl stages.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertedLvl(out Level1 data) => data = TaskQueryManager.GetAttributeValue<Level1>(Id.ExportedHshkEventInterlockedAssertedLvl);
        /// <summary>
        /// The interlocked deassert delay is a double, separate from the plain handshake delay two
        /// lines up. Reading one does not read the other.
        /// </summary>
        public void GetExportedHshkEventInterlockedDeassertDelay(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedHshkEventInterlockedDeassertDelay);
        /// <summary>
        /// Handshake output behavior uses ExportActions5, the enum its setter also takes. Keep the
        /// two in step if either changes.
        /// </summary>
        public void GetExportedHshkEventOutputBehavior(out ExportActions5 data) => data = TaskQueryManager.GetAttributeValue<ExportActions5>(Id.ExportedHshkEventOutputBehavior);
        public void GetExportedHshkEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedHshkEventOutputTerm);
        public void GetExportedHshkEventPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedHshkEventPulsePolarity);
        /// <summary>
        /// Handshake pulse width, a double read under its own id with no unit handling in this
        /// method.
        /// </summary>
        public void GetExportedHshkEventPulseWidth(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedHshkEventPulseWidth);
        /// <summary>
        /// The pause trigger has an active level read as Polarity2 and, on the next line, a string
        /// output terminal.
        /// </summary>
        public void GetExportedPauseTrigLvlActiveLvl(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedPauseTrigLvlActiveLvl);
        public void GetExportedPauseTrigOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedPauseTrigOutputTerm);
        /// <summary>
        /// The ready-for-start event has an active level (Polarity2) and a terminal (string), each
        /// requested under its own Id member.
        /// </summary>
        public void GetExportedRdyForStartEventLvlActiveLvl(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedRdyForStartEventLvlActiveLvl);
        public void GetExportedRdyForStartEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedRdyForStartEventOutputTerm);
        /// <summary>
        /// The ready-for-transfer deassert condition is read as DeassertCondition. The custom
        /// threshold on the next line is a separate uint id, and neither the getter nor the setter
        /// for the condition touches the threshold's id.
        /// </summary>
        public void GetExportedRdyForXferEventDeassertCond(out DeassertCondition data) => data = TaskQueryManager.GetAttributeValue<DeassertCondition>(Id.ExportedRdyForXferEventDeassertCond);
        /// <summary>
        /// The threshold is unsigned. A value staged by
        /// SetExportedRdyForXferEventDeassertCondCustomThreshold as uint is requested back with
        /// GetAttributeValue&lt;uint&gt;, so no sign conversion happens in this code.
        /// </summary>
        public void GetExportedRdyForXferEventDeassertCondCustomThreshold(out uint data) => data = TaskQueryManager.GetAttributeValue<uint>(Id.ExportedRdyForXferEventDeassertCondCustomThreshold);
        /// <summary>
        /// The ready-for-transfer active level is a Polarity2 and its terminal, on the next line, a
        /// string.
        /// </summary>
        public void GetExportedRdyForXferEventLvlActiveLvl(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedRdyForXferEventLvlActiveLvl);
        public void GetExportedRdyForXferEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedRdyForXferEventOutputTerm);
        /// <summary>
        /// Reference trigger output terminal (string), followed by the reference trigger pulse
        /// polarity (Polarity2).
        /// </summary>
        public void GetExportedRefTrigOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedRefTrigOutputTerm);
        public void GetExportedRefTrigPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedRefTrigPulsePolarity);
        /// <summary>
        /// Sample clock delay offset, a double requested under Id.ExportedSampClkDelayOffset and
        /// returned without scaling.
        /// </summary>
        public void GetExportedSampClkDelayOffset(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.ExportedSampClkDelayOffset);
        /// <summary>
        /// Sample clock output behavior uses ExportActions3, the same enum
        /// SetExportedSampClkOutputBehavior passes.
        /// </summary>
        public void GetExportedSampClkOutputBehavior(out ExportActions3 data) => data = TaskQueryManager.GetAttributeValue<ExportActions3>(Id.ExportedSampClkOutputBehavior);
        /// <summary>
        /// The sample clock terminal, pulse polarity and timebase terminal follow, as string,
        /// Polarity2 and string, each under its own id.
        /// </summary>
        public void GetExportedSampClkOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedSampClkOutputTerm);
        public void GetExportedSampClkPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedSampClkPulsePolarity);
        public void GetExportedSampClkTimebaseOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedSampClkTimebaseOutputTerm);
        /// <summary>
        /// The start trigger has a string output terminal and a Polarity2 pulse polarity, read by
        /// two separate calls.
        /// </summary>
        public void GetExportedStartTrigOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedStartTrigOutputTerm);
        public void GetExportedStartTrigPulsePolarity(out Polarity2 data) => data = TaskQueryManager.GetAttributeValue<Polarity2>(Id.ExportedStartTrigPulsePolarity);
        /// <summary>
        /// Sync pulse event terminal and, on the next line, the watchdog-expired event terminal,
        /// both strings.
        /// </summary>
        public void GetExportedSyncPulseEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedSyncPulseEventOutputTerm);
        public void GetExportedWatchdogExpiredEventOutputTerm(out string data) => data = TaskQueryManager.GetAttributeValue<string>(Id.ExportedWatchdogExpiredEventOutputTerm);
        /// <summary>
        /// The real-time group reads two ints, one uint and two wait-mode enums. This first int is
        /// requested as int, the same type its setter stages.
        /// </summary>
        public void GetRealTimeConvLateErrorsToWarnings(out int data) => data = TaskQueryManager.GetAttributeValue<int>(Id.RealTimeConvLateErrorsToWarnings);
        /// <summary>
        /// Reads the warmup iteration count as uint. For example, SetRealTimeNumOfWarmupIters(3)
        /// stages 3 under Id.RealTimeNumOfWarmupIters, and this getter requests that id as uint.
        /// </summary>
        public void GetRealTimeNumOfWarmupIters(out uint data) => data = TaskQueryManager.GetAttributeValue<uint>(Id.RealTimeNumOfWarmupIters);
        /// <summary>
        /// Report-missed-sample setting, read as int under its own id.
        /// </summary>
        public void GetRealTimeReportMissedSamp(out int data) => data = TaskQueryManager.GetAttributeValue<int>(Id.RealTimeReportMissedSamp);
        /// <summary>
        /// WaitMode3 belongs to the wait-for-next-sample-clock id, and WaitMode4, on the next line,
        /// to the write recovery id. Each getter names its own enum, and the two must not be
        /// swapped.
        /// </summary>
        public void GetRealTimeWaitForNextSampClkWaitMode(out WaitMode3 data) => data = TaskQueryManager.GetAttributeValue<WaitMode3>(Id.RealTimeWaitForNextSampClkWaitMode);
        public void GetRealTimeWriteRecoveryMode(out WaitMode4 data) => data = TaskQueryManager.GetAttributeValue<WaitMode4>(Id.RealTimeWriteRecoveryMode);
        /// <summary>
        /// The switch scan break mode is a BreakMode, and the repeat mode on the next line is a
        /// SwitchScanRepeatMode. Both are read under their own ids.
        /// </summary>
        public void GetSwitchScanBreakMode(out BreakMode data) => data = TaskQueryManager.GetAttributeValue<BreakMode>(Id.SwitchScanBreakMode);
        public void GetSwitchScanRepeatMode(out SwitchScanRepeatMode data) => data = TaskQueryManager.GetAttributeValue<SwitchScanRepeatMode>(Id.SwitchScanRepeatMode);
        /// <summary>
        /// Reads whether the switch scan waits for an advance, as an int. No TaskConfigBuilder call
        /// in these members uses Id.SwitchScanWaitingForAdv, so the value comes solely from
        /// TaskQueryManager.
        /// </summary>
        public void GetSwitchScanWaitingForAdv(out int data) => data = TaskQueryManager.GetAttributeValue<int>(Id.SwitchScanWaitingForAdv);
        /// <summary>
        /// Watchdog expiration trigger type, read as TriggerType4, the enum
        /// SetWatchdogExpirTrigType passes.
        /// </summary>
        public void GetWatchdogExpirTrigType(out TriggerType4 data) => data = TaskQueryManager.GetAttributeValue<TriggerType4>(Id.WatchdogExpirTrigType);
        /// <summary>
        /// Reads whether the watchdog has expired, as an int. As with the switch scan flag above,
        /// no setter or reset here uses this id, so only TaskQueryManager supplies it.
        /// </summary>
        public void GetWatchdogHasExpired(out int data) => data = TaskQueryManager.GetAttributeValue<int>(Id.WatchdogHasExpired);
        /// <summary>
        /// Watchdog timeout, a double. After SetWatchdogTimeout(10.0), this getter requests
        /// Id.WatchdogTimeout as double; no conversion or default is applied here.
        /// </summary>
        public void GetWatchdogTimeout(out double data) => data = TaskQueryManager.GetAttributeValue<double>(Id.WatchdogTimeout);
        /// <summary>
        /// Each reset from here through ResetWatchdogTimeout makes one call,
        /// TaskConfigBuilder.RemoveTaskAttribute, with the Id member cast to long. That is the same
        /// key form AddTaskAttribute receives in the matching setter. No TaskQueryManager call is
        /// made, so the registration a setter made with AddQueryAttribute is left as it was.
        /// </summary>
        public void ResetDigEdgeWatchdogExpirTrigEdge() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.DigEdgeWatchdogExpirTrigEdge);
        /// <summary>
        /// The long key must come from the same Id member the setter uses. Removing under another
        /// member would leave the value staged by SetDigEdgeWatchdogExpirTrigSrc untouched.
        /// </summary>
        public void ResetDigEdgeWatchdogExpirTrigSrc() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.DigEdgeWatchdogExpirTrigSrc);
        /// <summary>
        /// Terminal resets remove only the terminal id. A polarity or width staged for the same
        /// signal under another id stays in TaskConfigBuilder.
        /// </summary>
        public void ResetExported10MHzRefClkOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.Exported10MHzRefClkOutputTerm);
        public void ResetExported20MHzTimebaseOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.Exported20MHzTimebaseOutputTerm);
        public void ResetExportedAIConvClkOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAIConvClkOutputTerm);
        public void ResetExportedAIHoldCmpltEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAIHoldCmpltEventOutputTerm);
        /// <summary>
        /// Removes the hold-complete event polarity entry, independently of the hold-complete
        /// terminal cleared on the line above.
        /// </summary>
        public void ResetExportedAIHoldCmpltEventPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAIHoldCmpltEventPulsePolarity);
        public void ResetExportedAdvCmpltEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvCmpltEventOutputTerm);
        public void ResetExportedAdvCmpltEventPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvCmpltEventPulsePolarity);
        /// <summary>
        /// Clears only the advance-complete pulse width. The advance-complete terminal and polarity
        /// keep whatever was staged under their own ids.
        /// </summary>
        public void ResetExportedAdvCmpltEventPulseWidth() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvCmpltEventPulseWidth);
        public void ResetExportedAdvTrigOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvTrigOutputTerm);
        /// <summary>
        /// The advance trigger width and its units are removed by two separate resets. Calling one
        /// leaves the other id's staged value in the builder.
        /// </summary>
        public void ResetExportedAdvTrigPulseWidth() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvTrigPulseWidth);
        public void ResetExportedAdvTrigPulseWidthUnits() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedAdvTrigPulseWidthUnits);
        public void ResetExportedChangeDetectEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedChangeDetectEventOutputTerm);
        public void ResetExportedChangeDetectEventPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedChangeDetectEventPulsePolarity);
        /// <summary>
        /// Clears the counter output event's behavior entry. The terminal, polarity and toggle idle
        /// state of that event each need their own reset call.
        /// </summary>
        public void ResetExportedCtrOutEventOutputBehavior() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedCtrOutEventOutputBehavior);
        public void ResetExportedCtrOutEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedCtrOutEventOutputTerm);
        public void ResetExportedCtrOutEventPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedCtrOutEventPulsePolarity);
        public void ResetExportedCtrOutEventToggleIdleState() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedCtrOutEventToggleIdleState);
        public void ResetExportedDataActiveEventLvlActiveLvl() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedDataActiveEventLvlActiveLvl);
        public void ResetExportedDataActiveEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedDataActiveEventOutputTerm);
        public void ResetExportedDividedSampClkTimebaseOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedDividedSampClkTimebaseOutputTerm);
        /// <summary>
        /// Handshake resets below each remove one id. Restoring the whole handshake event takes one
        /// call per attribute: delay, assert-on-start, asserted level, deassert delay, behavior,
        /// terminal, polarity and width.
        /// </summary>
        public void ResetExportedHshkEventDelay() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventDelay);
        public void ResetExportedHshkEventInterlockedAssertOnStart() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventInterlockedAssertOnStart);
        public void ResetExportedHshkEventInterlockedAssertedLvl() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventInterlockedAssertedLvl);
        public void ResetExportedHshkEventInterlockedDeassertDelay() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventInterlockedDeassertDelay);
        public void ResetExportedHshkEventOutputBehavior() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventOutputBehavior);
        public void ResetExportedHshkEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventOutputTerm);
        public void ResetExportedHshkEventPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventPulsePolarity);
        public void ResetExportedHshkEventPulseWidth() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedHshkEventPulseWidth);
        public void ResetExportedPauseTrigLvlActiveLvl() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedPauseTrigLvlActiveLvl);
        public void ResetExportedPauseTrigOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedPauseTrigOutputTerm);
        public void ResetExportedRdyForStartEventLvlActiveLvl() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForStartEventLvlActiveLvl);
        public void ResetExportedRdyForStartEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForStartEventOutputTerm);
        /// <summary>
        /// Removing the deassert condition leaves the custom threshold staged.
        /// ResetExportedRdyForXferEventDeassertCondCustomThreshold on the next line clears that
        /// separately.
        /// </summary>
        public void ResetExportedRdyForXferEventDeassertCond() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForXferEventDeassertCond);
        public void ResetExportedRdyForXferEventDeassertCondCustomThreshold() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForXferEventDeassertCondCustomThreshold);
        public void ResetExportedRdyForXferEventLvlActiveLvl() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForXferEventLvlActiveLvl);
        public void ResetExportedRdyForXferEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRdyForXferEventOutputTerm);
        public void ResetExportedRefTrigOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRefTrigOutputTerm);
        public void ResetExportedRefTrigPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedRefTrigPulsePolarity);
        /// <summary>
        /// Clears the sample clock delay offset key without touching the other sample clock ids on
        /// the following lines.
        /// </summary>
        public void ResetExportedSampClkDelayOffset() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSampClkDelayOffset);
        public void ResetExportedSampClkOutputBehavior() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSampClkOutputBehavior);
        public void ResetExportedSampClkOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSampClkOutputTerm);
        public void ResetExportedSampClkPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSampClkPulsePolarity);
        public void ResetExportedSampClkTimebaseOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSampClkTimebaseOutputTerm);
        public void ResetExportedStartTrigOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedStartTrigOutputTerm);
        public void ResetExportedStartTrigPulsePolarity() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedStartTrigPulsePolarity);
        public void ResetExportedSyncPulseEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedSyncPulseEventOutputTerm);
        public void ResetExportedWatchdogExpiredEventOutputTerm() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.ExportedWatchdogExpiredEventOutputTerm);
        /// <summary>
        /// Real-time resets remove the staged entries for the conversion flag, warmup count,
        /// missed-sample flag and both wait modes, one id per call.
        /// </summary>
        public void ResetRealTimeConvLateErrorsToWarnings() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.RealTimeConvLateErrorsToWarnings);
        public void ResetRealTimeNumOfWarmupIters() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.RealTimeNumOfWarmupIters);
        public void ResetRealTimeReportMissedSamp() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.RealTimeReportMissedSamp);
        public void ResetRealTimeWaitForNextSampClkWaitMode() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.RealTimeWaitForNextSampClkWaitMode);
        public void ResetRealTimeWriteRecoveryMode() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.RealTimeWriteRecoveryMode);
        /// <summary>
        /// Switch scan resets cover the break mode and the repeat mode. The waiting-for-advance id
        /// has no reset here, since it is never staged.
        /// </summary>
        public void ResetSwitchScanBreakMode() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.SwitchScanBreakMode);
        public void ResetSwitchScanRepeatMode() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.SwitchScanRepeatMode);
        /// <summary>
        /// Clears the watchdog trigger type and, on the next line, the watchdog timeout, each by
        /// its long-cast Id member.
        /// </summary>
        public void ResetWatchdogExpirTrigType() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.WatchdogExpirTrigType);
        public void ResetWatchdogTimeout() => TaskConfigBuilder.RemoveTaskAttribute((long)Id.WatchdogTimeout);
        /// <summary>
        /// Every setter from here to SetWatchdogTimeout runs the same two steps in the same order.
        /// First it stages the value with TaskConfigBuilder.AddTaskAttribute under the id cast to
        /// long, passing true as the third argument. Then it registers the same id with
        /// TaskQueryManager.AddQueryAttribute. The matching getter reads through TaskQueryManager,
        /// so a setter that dropped the second step would stage a value without registering its id
        /// there.
        /// </summary>
        public void SetDigEdgeWatchdogExpirTrigEdge(Edge1 data)
        {
            // The Edge1 value is handed over as is, with no validation in this method.
            TaskConfigBuilder.AddTaskAttribute((long)Id.DigEdgeWatchdogExpirTrigEdge, data, true);
            // Registration uses the Id member itself rather than the long cast. This is the same
            // form GetDigEdgeWatchdogExpirTrigEdge later passes to GetAttributeValue.
            TaskQueryManager.AddQueryAttribute(Id.DigEdgeWatchdogExpirTrigEdge);
        }

        public void SetDigEdgeWatchdogExpirTrigSrc(string data)
        {
            // A null or empty source string reaches AddTaskAttribute unchanged; this method does
            // not check it before staging.
            TaskConfigBuilder.AddTaskAttribute((long)Id.DigEdgeWatchdogExpirTrigSrc, data, true);
            TaskQueryManager.AddQueryAttribute(Id.DigEdgeWatchdogExpirTrigSrc);
        }

        public void SetExported10MHzRefClkOutputTerm(string data)
        {
            // Terminal setters pass the destination terminal name as a plain string, unchanged,
            // and then register the id for reading back.
            TaskConfigBuilder.AddTaskAttribute((long)Id.Exported10MHzRefClkOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.Exported10MHzRefClkOutputTerm);
        }

        public void SetExported20MHzTimebaseOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.Exported20MHzTimebaseOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.Exported20MHzTimebaseOutputTerm);
        }

        public void SetExportedAIConvClkOutputTerm(string data)
        {
            // Stages the AI convert clock terminal. This setter handles only the terminal; the
            // convert clock polarity has no setter among these members.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAIConvClkOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAIConvClkOutputTerm);
        }

        public void SetExportedAIHoldCmpltEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAIHoldCmpltEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAIHoldCmpltEventOutputTerm);
        }

        public void SetExportedAIHoldCmpltEventPulsePolarity(Polarity2 data)
        {
            // A Polarity2 enum value is staged directly. No mapping to another representation
            // happens in this code.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAIHoldCmpltEventPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAIHoldCmpltEventPulsePolarity);
        }

        public void SetExportedAdvCmpltEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvCmpltEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvCmpltEventOutputTerm);
        }

        public void SetExportedAdvCmpltEventPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvCmpltEventPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvCmpltEventPulsePolarity);
        }

        public void SetExportedAdvCmpltEventPulseWidth(double data)
        {
            // For example, SetExportedAdvCmpltEventPulseWidth(0.001) calls
            // AddTaskAttribute((long)Id.ExportedAdvCmpltEventPulseWidth, 0.001, true) and then
            // AddQueryAttribute(Id.ExportedAdvCmpltEventPulseWidth). No range check runs here, so
            // zero, negative or NaN widths are staged exactly as given.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvCmpltEventPulseWidth, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvCmpltEventPulseWidth);
        }

        public void SetExportedAdvTrigOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvTrigOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvTrigOutputTerm);
        }

        public void SetExportedAdvTrigPulseWidth(double data)
        {
            // The width and its units are separate setters. Calling only one stages only one id,
            // and since each touches just its own id, this code imposes no order between them.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvTrigPulseWidth, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvTrigPulseWidth);
        }

        public void SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data)
        {
            // Stages the DigitalWidthUnits3 value that GetExportedAdvTrigPulseWidthUnits later
            // requests with the same enum type.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedAdvTrigPulseWidthUnits, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedAdvTrigPulseWidthUnits);
        }

        public void SetExportedChangeDetectEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedChangeDetectEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedChangeDetectEventOutputTerm);
        }

        public void SetExportedChangeDetectEventPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedChangeDetectEventPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedChangeDetectEventPulsePolarity);
        }

        public void SetExportedCtrOutEventOutputBehavior(ExportActions2 data)
        {
            // ExportActions2 is the enum for this id only. The handshake and sample clock behavior
            // setters below take ExportActions5 and ExportActions3.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedCtrOutEventOutputBehavior, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedCtrOutEventOutputBehavior);
        }

        public void SetExportedCtrOutEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedCtrOutEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedCtrOutEventOutputTerm);
        }

        public void SetExportedCtrOutEventPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedCtrOutEventPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedCtrOutEventPulsePolarity);
        }

        public void SetExportedCtrOutEventToggleIdleState(Level1 data)
        {
            // The toggle idle state is staged as a Level1, the type its getter reads back.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedCtrOutEventToggleIdleState, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedCtrOutEventToggleIdleState);
        }

        public void SetExportedDataActiveEventLvlActiveLvl(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedDataActiveEventLvlActiveLvl, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedDataActiveEventLvlActiveLvl);
        }

        public void SetExportedDataActiveEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedDataActiveEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedDataActiveEventOutputTerm);
        }

        public void SetExportedDividedSampClkTimebaseOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedDividedSampClkTimebaseOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedDividedSampClkTimebaseOutputTerm);
        }

        public void SetExportedHshkEventDelay(double data)
        {
            // Stages the handshake delay double unchanged. A negative or very large value is not
            // rejected in this method.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventDelay, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventDelay);
        }

        public void SetExportedHshkEventInterlockedAssertOnStart(int data)
        {
            // The assert-on-start flag is an int. Whatever integer the caller passes, 0, 1 or
            // otherwise, is staged without normalising.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventInterlockedAssertOnStart, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventInterlockedAssertOnStart);
        }

        public void SetExportedHshkEventInterlockedAssertedLvl(Level1 data)
        {
            // Stages the Level1 asserted level for the interlocked handshake, under an id separate
            // from the pulse polarity id further down.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventInterlockedAssertedLvl, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventInterlockedAssertedLvl);
        }

        public void SetExportedHshkEventInterlockedDeassertDelay(double data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventInterlockedDeassertDelay, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventInterlockedDeassertDelay);
        }

        public void SetExportedHshkEventOutputBehavior(ExportActions5 data)
        {
            // Stages ExportActions5 for the handshake output behavior and registers the id, as
            // every setter here does.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventOutputBehavior, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventOutputBehavior);
        }

        public void SetExportedHshkEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventOutputTerm);
        }

        public void SetExportedHshkEventPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventPulsePolarity);
        }

        public void SetExportedHshkEventPulseWidth(double data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedHshkEventPulseWidth, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedHshkEventPulseWidth);
        }

        public void SetExportedPauseTrigLvlActiveLvl(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedPauseTrigLvlActiveLvl, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedPauseTrigLvlActiveLvl);
        }

        public void SetExportedPauseTrigOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedPauseTrigOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedPauseTrigOutputTerm);
        }

        public void SetExportedRdyForStartEventLvlActiveLvl(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForStartEventLvlActiveLvl, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForStartEventLvlActiveLvl);
        }

        public void SetExportedRdyForStartEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForStartEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForStartEventOutputTerm);
        }

        public void SetExportedRdyForXferEventDeassertCond(DeassertCondition data)
        {
            // Stages the DeassertCondition value only. The custom threshold is staged by the next
            // setter under its own id.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForXferEventDeassertCond, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForXferEventDeassertCond);
        }

        public void SetExportedRdyForXferEventDeassertCondCustomThreshold(uint data)
        {
            // The uint parameter means a negative threshold cannot reach this call at all. Any
            // value from 0 to uint.MaxValue is staged as given.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForXferEventDeassertCondCustomThreshold, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForXferEventDeassertCondCustomThreshold);
        }

        public void SetExportedRdyForXferEventLvlActiveLvl(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForXferEventLvlActiveLvl, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForXferEventLvlActiveLvl);
        }

        public void SetExportedRdyForXferEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRdyForXferEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRdyForXferEventOutputTerm);
        }

        public void SetExportedRefTrigOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRefTrigOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRefTrigOutputTerm);
        }

        public void SetExportedRefTrigPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedRefTrigPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedRefTrigPulsePolarity);
        }

        public void SetExportedSampClkDelayOffset(double data)
        {
            // Stages the delay offset double without scaling or rounding.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSampClkDelayOffset, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSampClkDelayOffset);
        }

        public void SetExportedSampClkOutputBehavior(ExportActions3 data)
        {
            // Stages the ExportActions3 value for the sample clock output behavior and registers
            // that id.
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSampClkOutputBehavior, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSampClkOutputBehavior);
        }

        public void SetExportedSampClkOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSampClkOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSampClkOutputTerm);
        }

        public void SetExportedSampClkPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSampClkPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSampClkPulsePolarity);
        }

        public void SetExportedSampClkTimebaseOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSampClkTimebaseOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSampClkTimebaseOutputTerm);
        }

        public void SetExportedStartTrigOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedStartTrigOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedStartTrigOutputTerm);
        }

        public void SetExportedStartTrigPulsePolarity(Polarity2 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedStartTrigPulsePolarity, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedStartTrigPulsePolarity);
        }

        public void SetExportedSyncPulseEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedSyncPulseEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedSyncPulseEventOutputTerm);
        }

        public void SetExportedWatchdogExpiredEventOutputTerm(string data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.ExportedWatchdogExpiredEventOutputTerm, data, true);
            TaskQueryManager.AddQueryAttribute(Id.ExportedWatchdogExpiredEventOutputTerm);
        }

        public void SetRealTimeConvLateErrorsToWarnings(int data)
        {
            // The late-conversion setting is passed as an int and staged unchanged, like the other
            // int flags in this block.
            TaskConfigBuilder.AddTaskAttribute((long)Id.RealTimeConvLateErrorsToWarnings, data, true);
            TaskQueryManager.AddQueryAttribute(Id.RealTimeConvLateErrorsToWarnings);
        }

        public void SetRealTimeNumOfWarmupIters(uint data)
        {
            // For example, SetRealTimeNumOfWarmupIters(0) stages 0 under
            // Id.RealTimeNumOfWarmupIters and registers the id. Zero is not special-cased here.
            TaskConfigBuilder.AddTaskAttribute((long)Id.RealTimeNumOfWarmupIters, data, true);
            TaskQueryManager.AddQueryAttribute(Id.RealTimeNumOfWarmupIters);
        }

        public void SetRealTimeReportMissedSamp(int data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.RealTimeReportMissedSamp, data, true);
            TaskQueryManager.AddQueryAttribute(Id.RealTimeReportMissedSamp);
        }

        public void SetRealTimeWaitForNextSampClkWaitMode(WaitMode3 data)
        {
            // Stages a WaitMode3. The write recovery setter below uses WaitMode4 for its own id.
            TaskConfigBuilder.AddTaskAttribute((long)Id.RealTimeWaitForNextSampClkWaitMode, data, true);
            TaskQueryManager.AddQueryAttribute(Id.RealTimeWaitForNextSampClkWaitMode);
        }

        public void SetRealTimeWriteRecoveryMode(WaitMode4 data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.RealTimeWriteRecoveryMode, data, true);
            TaskQueryManager.AddQueryAttribute(Id.RealTimeWriteRecoveryMode);
        }

        public void SetSwitchScanBreakMode(BreakMode data)
        {
            // The switch scan break mode and repeat mode setters each stage one enum under their
            // own id.
            TaskConfigBuilder.AddTaskAttribute((long)Id.SwitchScanBreakMode, data, true);
            TaskQueryManager.AddQueryAttribute(Id.SwitchScanBreakMode);
        }

        public void SetSwitchScanRepeatMode(SwitchScanRepeatMode data)
        {
            TaskConfigBuilder.AddTaskAttribute((long)Id.SwitchScanRepeatMode, data, true);
            TaskQueryManager.AddQueryAttribute(Id.SwitchScanRepeatMode);
        }

        public void SetWatchdogExpirTrigType(TriggerType4 data)
        {
            // Stages the TriggerType4 watchdog trigger type and registers it, so
            // GetWatchdogExpirTrigType requests the same id.
            TaskConfigBuilder.AddTaskAttribute((long)Id.WatchdogExpirTrigType, data, true);
            TaskQueryManager.AddQueryAttribute(Id.WatchdogExpirTrigType);
        }

        public void SetWatchdogTimeout(double data)
        {
            // For example, SetWatchdogTimeout(10.0) calls
            // AddTaskAttribute((long)Id.WatchdogTimeout, 10.0, true) then
            // AddQueryAttribute(Id.WatchdogTimeout). No check rejects zero or negative timeouts in
            // this method.
            TaskConfigBuilder.AddTaskAttribute((long)Id.WatchdogTimeout, data, true);
            TaskQueryManager.AddQueryAttribute(Id.WatchdogTimeout);
        }


        /// <summary>
        /// Every member from here to WriteRaw is a throw expression built by Unsupported. Each call
        /// fails at once with NotSupportedException and never reaches TaskConfigBuilder or
        /// TaskQueryManager. Methods with out parameters still compile because their bodies never
        /// return normally, so those out values are never assigned.
        /// </summary>
        public void AddGlobalChansToTask(string channelNames) => throw Unsupported(nameof(AddGlobalChansToTask));
        /// <summary>
        /// Analog edge reference and start triggers throw before reading any argument. The trigger
        /// level and pretrigger count are never looked at.
        /// </summary>
        public void CfgAnlgEdgeRefTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel, uint pretriggerSamples) => throw Unsupported(nameof(CfgAnlgEdgeRefTrig));
        public void CfgAnlgEdgeStartTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel) => throw Unsupported(nameof(CfgAnlgEdgeStartTrig));
        /// <summary>
        /// The trigCfgs array is never inspected, so a null, empty or full array all produce the
        /// same exception.
        /// </summary>
        public void CfgAnlgMultiEdgeRefTrigEx(string triggerSources, EdgeConfiguration[] trigCfgs, uint pretriggerSamples) => throw Unsupported(nameof(CfgAnlgMultiEdgeRefTrigEx));
        public void CfgAnlgMultiEdgeStartTrig(string triggerSources, EdgeConfiguration[] trigCfgs) => throw Unsupported(nameof(CfgAnlgMultiEdgeStartTrig));
        /// <summary>
        /// Analog window triggers throw regardless of whether windowTop is above windowBottom.
        /// </summary>
        public void CfgAnlgWindowRefTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, uint pretriggerSamples) => throw Unsupported(nameof(CfgAnlgWindowRefTrig));
        public void CfgAnlgWindowStartTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom) => throw Unsupported(nameof(CfgAnlgWindowStartTrig));
        /// <summary>
        /// Both burst handshaking variants, exporting and importing the sample clock, throw without
        /// reading their rate, terminal or level arguments.
        /// </summary>
        public void CfgBurstHandshakingTimingExportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkOutpTerm, Polarity2 sampleClkPulsePolarity, Level1 pauseWhen, Polarity2 readyEventActiveLevel) => throw Unsupported(nameof(CfgBurstHandshakingTimingExportClock));
        public void CfgBurstHandshakingTimingImportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkSrc, Edge1 sampleClkActiveEdge, Level1 pauseWhen, Polarity2 readyEventActiveLevel) => throw Unsupported(nameof(CfgBurstHandshakingTimingImportClock));
        /// <summary>
        /// Change-detection timing throws whatever channel names are passed, including null.
        /// </summary>
        public void CfgChangeDetectionTiming(string risingEdgeChan, string fallingEdgeChan, AcquisitionType sampleMode, ulong sampsPerChan) => throw Unsupported(nameof(CfgChangeDetectionTiming));
        /// <summary>
        /// Digital edge advance, reference and start triggers all throw. No trigger source string
        /// is checked first.
        /// </summary>
        public void CfgDigEdgeAdvTrig(string triggerSource, Edge1 triggerEdge) => throw Unsupported(nameof(CfgDigEdgeAdvTrig));
        public void CfgDigEdgeRefTrig(string triggerSource, Edge1 triggerEdge, uint pretriggerSamples) => throw Unsupported(nameof(CfgDigEdgeRefTrig));
        public void CfgDigEdgeStartTrig(string triggerSource, Edge1 triggerEdge) => throw Unsupported(nameof(CfgDigEdgeStartTrig));
        /// <summary>
        /// Digital pattern triggers throw without reading the pattern string.
        /// </summary>
        public void CfgDigPatternRefTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen, uint pretriggerSamples) => throw Unsupported(nameof(CfgDigPatternRefTrig));
        public void CfgDigPatternStartTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen) => throw Unsupported(nameof(CfgDigPatternStartTrig));
        /// <summary>
        /// Handshaking timing throws for every sample mode and sample count.
        /// </summary>
        public void CfgHandshakingTiming(AcquisitionType sampleMode, ulong sampsPerChan) => throw Unsupported(nameof(CfgHandshakingTiming));
        /// <summary>
        /// Input and output buffer sizing throws for any numSampsPerChan, zero included.
        /// </summary>
        public void CfgInputBuffer(uint numSampsPerChan) => throw Unsupported(nameof(CfgInputBuffer));
        public void CfgOutputBuffer(uint numSampsPerChan) => throw Unsupported(nameof(CfgOutputBuffer));
        /// <summary>
        /// Pipelined sample clock timing throws before its rate or source is read.
        /// </summary>
        public void CfgPipelinedSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan) => throw Unsupported(nameof(CfgPipelinedSampClkTiming));
        /// <summary>
        /// Both overloads pass nameof(CfgTimeStartTrig), so the message is the same whether a
        /// DateTime or a PrecisionDateTime was given; only the stack trace tells them apart.
        /// </summary>
        public void CfgTimeStartTrig(DateTime when, Timescale2 timescale) => throw Unsupported(nameof(CfgTimeStartTrig));
        public void CfgTimeStartTrig(PrecisionDateTime when, Timescale2 timescale) => throw Unsupported(nameof(CfgTimeStartTrig));
        /// <summary>
        /// Watchdog expiration states for AO, CO and DO lines throw without reading the channel
        /// names or the state arrays.
        /// </summary>
        public void CfgWatchdogAOExpirStates(string channelNames, AOExpirState[] value) => throw Unsupported(nameof(CfgWatchdogAOExpirStates));
        public void CfgWatchdogCOExpirStates(string channelNames, int[] expirStateArray) => throw Unsupported(nameof(CfgWatchdogCOExpirStates));
        public void CfgWatchdogDOExpirStates(string channelNames, int[] expirStateArray) => throw Unsupported(nameof(CfgWatchdogDOExpirStates));
        /// <summary>
        /// Logging configuration throws, so no file path is opened or checked.
        /// </summary>
        public void ConfigureLogging(string filePath, LoggingMode loggingMode, string groupName, LoggingOperation operation) => throw Unsupported(nameof(ConfigureLogging));
        /// <summary>
        /// Watchdog control throws for every WDTTaskAction value.
        /// </summary>
        public void ControlWatchdogTask(WDTTaskAction action) => throw Unsupported(nameof(ControlWatchdogTask));
        /// <summary>
        /// The channel-creating methods in this run, AI through CO, throw regardless of their
        /// arguments. No channel is added, and customScaleName is never looked at.
        /// </summary>
        public void CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName) => throw Unsupported(nameof(CreateAIAccel4WireDCVoltageChan));
        public void CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName) => throw Unsupported(nameof(CreateAIAccelChargeChan));
        public void CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName) => throw Unsupported(nameof(CreateAIChargeChan));
        public void CreateAICurrentRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName) => throw Unsupported(nameof(CreateAICurrentRMSChan));
        public void CreateAIDeviceTempChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units) => throw Unsupported(nameof(CreateAIDeviceTempChan));
        public void CreateAIForceBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAIForceBridgePolynomialChan));
        public void CreateAIForceBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAIForceBridgeTableChan));
        public void CreateAIFreqVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits units, double thresholdLevel, double hysteresis, string customScaleName) => throw Unsupported(nameof(CreateAIFreqVoltageChan));
        /// <summary>
        /// Power channel creation throws before its voltage or current setpoints are read.
        /// </summary>
        public void CreateAIPowerChan(string physicalChannel, string nameToAssignToChannel, double voltageSetpoint, double currentSetpoint, int outputEnable) => throw Unsupported(nameof(CreateAIPowerChan));
        public void CreateAIPressureBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAIPressureBridgePolynomialChan));
        public void CreateAIPressureBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAIPressureBridgeTableChan));
        /// <summary>
        /// The rosette strain gage channel throws without looking at rosetteMeasTypes, so even a
        /// null array gives NotSupportedException rather than a null-argument error.
        /// </summary>
        public void CreateAIRosetteStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainGageRosetteType rosetteType, double gageOrientation, StrainGageRosetteMeasurementType[] rosetteMeasTypes, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double nominalGageResistance, double poissonRatio, double leadWireResistance) => throw Unsupported(nameof(CreateAIRosetteStrainGageChan));
        public void CreateAITempBuiltInSensorChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units) => throw Unsupported(nameof(CreateAITempBuiltInSensorChan));
        public void CreateAITorqueBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAITorqueBridgePolynomialChan));
        public void CreateAITorqueBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName) => throw Unsupported(nameof(CreateAITorqueBridgeTableChan));
        public void CreateAIVoltageRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName) => throw Unsupported(nameof(CreateAIVoltageRMSChan));
        public void CreateAOFuncGenChan(string physicalChannel, string nameToAssignToChannel, FuncGenType type, double freq, double amplitude, double offset) => throw Unsupported(nameof(CreateAOFuncGenChan));
        /// <summary>
        /// Counter input channel creation, from GPS timestamp to two-edge separation, throws for
        /// every counter name.
        /// </summary>
        public void CreateCIGPSTimestampChan(string counter, string nameToAssignToChannel, TimeUnits units, GpsSignalType1 syncMethod, string customScaleName) => throw Unsupported(nameof(CreateCIGPSTimestampChan));
        public void CreateCIPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName) => throw Unsupported(nameof(CreateCIPeriodChan));
        public void CreateCIPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, double minVal, double maxVal) => throw Unsupported(nameof(CreateCIPulseChanTicks));
        public void CreateCIPulseChanTime(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits2 units) => throw Unsupported(nameof(CreateCIPulseChanTime));
        public void CreateCITwoEdgeSepChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 firstEdge, Edge1 secondEdge, string customScaleName) => throw Unsupported(nameof(CreateCITwoEdgeSepChan));
        /// <summary>
        /// Counter output pulse channels, in ticks or time, throw; the delay, low and high
        /// arguments are unused.
        /// </summary>
        public void CreateCOPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, Level1 idleState, int initialDelay, int lowTicks, int highTicks) => throw Unsupported(nameof(CreateCOPulseChanTicks));
        public void CreateCOPulseChanTime(string counter, string nameToAssignToChannel, TimeUnits2 units, Level1 idleState, double initialDelay, double lowTime, double highTime) => throw Unsupported(nameof(CreateCOPulseChanTime));
        /// <summary>
        /// Each TEDS channel creation method through CreateTEDSAIVoltageChanWithExcit throws with
        /// its own name in the message.
        /// </summary>
        public void CreateTEDSAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIAccelChan));
        public void CreateTEDSAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIBridgeChan));
        public void CreateTEDSAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAICurrentChan));
        public void CreateTEDSAIForceBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIForceBridgeChan));
        public void CreateTEDSAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIForceIEPEChan));
        public void CreateTEDSAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIMicrophoneChan));
        public void CreateTEDSAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIPosLVDTChan));
        public void CreateTEDSAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIPosRVDTChan));
        public void CreateTEDSAIPressureBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIPressureBridgeChan));
        public void CreateTEDSAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal) => throw Unsupported(nameof(CreateTEDSAIRTDChan));
        public void CreateTEDSAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIResistanceChan));
        public void CreateTEDSAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIStrainGageChan));
        public void CreateTEDSAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel) => throw Unsupported(nameof(CreateTEDSAIThrmcplChan));
        public void CreateTEDSAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal) => throw Unsupported(nameof(CreateTEDSAIThrmstrChanIex));
        public void CreateTEDSAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1) => throw Unsupported(nameof(CreateTEDSAIThrmstrChanVex));
        public void CreateTEDSAITorqueBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAITorqueBridgeChan));
        public void CreateTEDSAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIVoltageChan));
        public void CreateTEDSAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName) => throw Unsupported(nameof(CreateTEDSAIVoltageChanWithExcit));
        /// <summary>
        /// Disabling advance, reference or start triggers throws. Calling one of these therefore
        /// does not clear any trigger-related id staged by the setters above.
        /// </summary>
        public void DisableAdvTrig() => throw Unsupported(nameof(DisableAdvTrig));
        public void DisableRefTrig() => throw Unsupported(nameof(DisableRefTrig));
        public void DisableStartTrig() => throw Unsupported(nameof(DisableStartTrig));
        /// <summary>
        /// Signal export throws for every ExportSignal value and terminal string.
        /// </summary>
        public void ExportSignal(ExportSignal signalID, string outputTerminal) => throw Unsupported(nameof(ExportSignal));
        /// <summary>
        /// Calculated power limits are channel-scoped and throw for every channel. The getters
        /// below never assign data.
        /// </summary>
        public void GetAICalculatedPowerCurrentMax(string channel, out double data) => throw Unsupported(nameof(GetAICalculatedPowerCurrentMax));
        public void GetAICalculatedPowerCurrentMin(string channel, out double data) => throw Unsupported(nameof(GetAICalculatedPowerCurrentMin));
        public void GetAICalculatedPowerVoltageMax(string channel, out double data) => throw Unsupported(nameof(GetAICalculatedPowerVoltageMax));
        public void GetAICalculatedPowerVoltageMin(string channel, out double data) => throw Unsupported(nameof(GetAICalculatedPowerVoltageMin));
        /// <summary>
        /// Per-device Ex getters take a deviceNames string and throw without reading it, whatever
        /// device list is passed.
        /// </summary>
        public void GetAIConvActiveEdgeEx(string deviceNames, out Edge1 data) => throw Unsupported(nameof(GetAIConvActiveEdgeEx));
        public void GetAIConvDigFltrEnableEx(string deviceNames, out int data) => throw Unsupported(nameof(GetAIConvDigFltrEnableEx));
        public void GetAIConvDigFltrMinPulseWidthEx(string deviceNames, out double data) => throw Unsupported(nameof(GetAIConvDigFltrMinPulseWidthEx));
        public void GetAIConvDigFltrTimebaseRateEx(string deviceNames, out double data) => throw Unsupported(nameof(GetAIConvDigFltrTimebaseRateEx));
        public void GetAIConvDigFltrTimebaseSrcEx(string deviceNames, out string data) => throw Unsupported(nameof(GetAIConvDigFltrTimebaseSrcEx));
        public void GetAIConvDigSyncEnableEx(string deviceNames, out int data) => throw Unsupported(nameof(GetAIConvDigSyncEnableEx));
        public void GetAIConvMaxRateEx(string deviceNames, out double data) => throw Unsupported(nameof(GetAIConvMaxRateEx));
        public void GetAIConvRateEx(string deviceNames, out double data) => throw Unsupported(nameof(GetAIConvRateEx));
        public void GetAIConvSrcEx(string deviceNames, out string data) => throw Unsupported(nameof(GetAIConvSrcEx));
        public void GetAIConvTimebaseDivEx(string deviceNames, out uint data) => throw Unsupported(nameof(GetAIConvTimebaseDivEx));
        public void GetAIConvTimebaseSrcEx(string deviceNames, out MIOAIConvertTbSrc data) => throw Unsupported(nameof(GetAIConvTimebaseSrcEx));
        /// <summary>
        /// AI power units, AO common-mode offset and function generator start phase are
        /// channel-scoped and unsupported.
        /// </summary>
        public void GetAIPowerUnits(string channel, out PowerUnits data) => throw Unsupported(nameof(GetAIPowerUnits));
        public void GetAOCommonModeOffset(string channel, out double data) => throw Unsupported(nameof(GetAOCommonModeOffset));
        public void GetAOFuncGenStartPhase(string channel, out double data) => throw Unsupported(nameof(GetAOFuncGenStartPhase));
        /// <summary>
        /// Timestamp getters returning PrecisionDateTime throw, so no time value is ever produced
        /// here.
        /// </summary>
        public void GetArmStartTrigTimestampVal(out PrecisionDateTime data) => throw Unsupported(nameof(GetArmStartTrigTimestampVal));
        public void GetArmStartTrigTrigWhen(out PrecisionDateTime data) => throw Unsupported(nameof(GetArmStartTrigTrigWhen));
        /// <summary>
        /// Api.AttributeState comes through the Api alias to the internal DAQmx API namespace; the
        /// getter throws before using it.
        /// </summary>
        public void GetAttributeState(out Api.AttributeState data) => throw Unsupported(nameof(GetAttributeState));
        public void GetAuxPowerErrorChans(out string data) => throw Unsupported(nameof(GetAuxPowerErrorChans));
        public void GetAuxPowerErrorChansExist(out int data) => throw Unsupported(nameof(GetAuxPowerErrorChansExist));
        /// <summary>
        /// The generic buffer getter takes an int attribute code and an object out value, and
        /// neither is read or written.
        /// </summary>
        public void GetBufferAttribute(int attribute, out object value) => throw Unsupported(nameof(GetBufferAttribute));
        /// <summary>
        /// Debug session getters, from enable through target task name, all throw, whatever session
        /// state exists.
        /// </summary>
        public void GetDebugSessionEnable(out int data) => throw Unsupported(nameof(GetDebugSessionEnable));
        public void GetDebugSessionPrivilegeLevel(out Api.DebugPrivilegeLevel data) => throw Unsupported(nameof(GetDebugSessionPrivilegeLevel));
        public void GetDebugSessionTargetDevices(out string data) => throw Unsupported(nameof(GetDebugSessionTargetDevices));
        public void GetDebugSessionTargetPhysChans(out string data) => throw Unsupported(nameof(GetDebugSessionTargetPhysChans));
        public void GetDebugSessionTargetPipeName(out string data) => throw Unsupported(nameof(GetDebugSessionTargetPipeName));
        public void GetDebugSessionTargetProcessId(out int data) => throw Unsupported(nameof(GetDebugSessionTargetProcessId));
        public void GetDebugSessionTargetTaskName(out string data) => throw Unsupported(nameof(GetDebugSessionTargetTaskName));
        /// <summary>
        /// The default number of samples to read is unavailable, since this method throws.
        /// </summary>
        public void GetDefaultNumberOfSamplesToRead(out uint data) => throw Unsupported(nameof(GetDefaultNumberOfSamplesToRead));
        public void GetDelayFromSampClkDelayEx(string deviceNames, out double data) => throw Unsupported(nameof(GetDelayFromSampClkDelayEx));
        public void GetDelayFromSampClkDelayUnitsEx(string deviceNames, out DigitalWidthUnits2 data) => throw Unsupported(nameof(GetDelayFromSampClkDelayUnitsEx));
        /// <summary>
        /// Unlike the advance-complete terminal, polarity and width above, which go through
        /// TaskConfigBuilder and TaskQueryManager, the delay getter throws.
        /// </summary>
        public void GetExportedAdvCmpltEventDelay(out double data) => throw Unsupported(nameof(GetExportedAdvCmpltEventDelay));
        public void GetFirstSampClkWhen(out PrecisionDateTime data) => throw Unsupported(nameof(GetFirstSampClkWhen));
        public void GetFirstSampTimestampVal(out PrecisionDateTime data) => throw Unsupported(nameof(GetFirstSampTimestampVal));
        /// <summary>
        /// Internal task state is not reported; the getter throws.
        /// </summary>
        public void GetInternalTaskState(out Api.InternalTaskState data) => throw Unsupported(nameof(GetInternalTaskState));
        /// <summary>
        /// The Nth-channel and Nth-device getters never check the index, so an out-of-range index
        /// gets the same NotSupportedException as a valid one.
        /// </summary>
        public void GetNthTaskChannel(uint index, out string buffer) => throw Unsupported(nameof(GetNthTaskChannel));
        public void GetNthTaskDevice(uint index, out string buffer) => throw Unsupported(nameof(GetNthTaskDevice));
        public void GetNthTaskReadChannel(uint index, out string buffer) => throw Unsupported(nameof(GetNthTaskReadChannel));
        /// <summary>
        /// Power scaling coefficient getters would return double arrays, but they throw, so no
        /// array is allocated.
        /// </summary>
        public void GetPwrCurrentDevScalingCoeff(string channel, out double[] data) => throw Unsupported(nameof(GetPwrCurrentDevScalingCoeff));
        public void GetPwrCurrentSetpoint(string channel, out double data) => throw Unsupported(nameof(GetPwrCurrentSetpoint));
        /// <summary>
        /// Power idle behavior, output enable, output state, remote sense and setpoint getters are
        /// channel-scoped and all throw.
        /// </summary>
        public void GetPwrIdleOutputBehavior(string channel, out PowerIdleOutputBehavior data) => throw Unsupported(nameof(GetPwrIdleOutputBehavior));
        public void GetPwrOutputEnable(string channel, out int data) => throw Unsupported(nameof(GetPwrOutputEnable));
        public void GetPwrOutputState(string channel, out PowerOutputState data) => throw Unsupported(nameof(GetPwrOutputState));
        public void GetPwrRemoteSense(string channel, out Sense data) => throw Unsupported(nameof(GetPwrRemoteSense));
        public void GetPwrVoltageDevScalingCoeff(string channel, out double[] data) => throw Unsupported(nameof(GetPwrVoltageDevScalingCoeff));
        public void GetPwrVoltageSetpoint(string channel, out double data) => throw Unsupported(nameof(GetPwrVoltageSetpoint));
        /// <summary>
        /// Raw data width in bits is unavailable; the getter throws.
        /// </summary>
        public void GetRawDataWidthInBits(out uint data) => throw Unsupported(nameof(GetRawDataWidthInBits));
        public void GetRefTrigTimestampVal(out PrecisionDateTime data) => throw Unsupported(nameof(GetRefTrigTimestampVal));
        /// <summary>
        /// Error-channel getters for aux power, remote sense and reverse voltage throw, as do their
        /// paired exists flags.
        /// </summary>
        public void GetRemoteSenseErrorChans(out string data) => throw Unsupported(nameof(GetRemoteSenseErrorChans));
        public void GetRemoteSenseErrorChansExist(out int data) => throw Unsupported(nameof(GetRemoteSenseErrorChansExist));
        public void GetReverseVoltageErrorChans(out string data) => throw Unsupported(nameof(GetReverseVoltageErrorChans));
        public void GetReverseVoltageErrorChansExist(out int data) => throw Unsupported(nameof(GetReverseVoltageErrorChansExist));
        /// <summary>
        /// Runtime state is not reported here; the Api.RuntimeState out value is never assigned.
        /// </summary>
        public void GetRuntimeState(out Api.RuntimeState data) => throw Unsupported(nameof(GetRuntimeState));
        public void GetStartTrigTimestampVal(out PrecisionDateTime data) => throw Unsupported(nameof(GetStartTrigTimestampVal));
        public void GetStartTrigTrigWhen(out PrecisionDateTime data) => throw Unsupported(nameof(GetStartTrigTrigWhen));
        /// <summary>
        /// The generic switch scan getter ignores its int attribute code and throws.
        /// </summary>
        public void GetSwitchScanAttribute(int attribute, out object value) => throw Unsupported(nameof(GetSwitchScanAttribute));
        /// <summary>
        /// The sync pulse time getter throws like the other PrecisionDateTime getters.
        /// </summary>
        public void GetSyncPulseTimeWhen(out PrecisionDateTime data) => throw Unsupported(nameof(GetSyncPulseTimeWhen));
        /// <summary>
        /// Watchdog expiration state getters take a lines string and throw for every line list.
        /// </summary>
        public void GetWatchdogAOExpirState(string lines, out double data) => throw Unsupported(nameof(GetWatchdogAOExpirState));
        public void GetWatchdogAOOutputType(string lines, out WatchdogAOExpirState data) => throw Unsupported(nameof(GetWatchdogAOOutputType));
        public void GetWatchdogCOExpirState(string lines, out WatchdogCOExpirState data) => throw Unsupported(nameof(GetWatchdogCOExpirState));
        public void GetWatchdogDOExpirState(string lines, out DigitalLineState data) => throw Unsupported(nameof(GetWatchdogDOExpirState));
        /// <summary>
        /// The network-connection-loss watchdog flag has no Id-based path here; it throws.
        /// </summary>
        public void GetWatchdogExpirTrigTrigOnNetworkConnLoss(out int data) => throw Unsupported(nameof(GetWatchdogExpirTrigTrigOnNetworkConnLoss));
        /// <summary>
        /// Internal debug-session commit and channel disabling throw without side effects.
        /// </summary>
        public void InternalCommitDebugSession() => throw Unsupported(nameof(InternalCommitDebugSession));
        public void InternalDisableChannel(string channelNames) => throw Unsupported(nameof(InternalDisableChannel));
        /// <summary>
        /// Cached-sample getters for every data type throw. The sequenceNumber out value is never
        /// produced, and the arrays are never allocated.
        /// </summary>
        public void InternalGetCachedSamplesDataFormat(ChannelType channelType, out Api.ScaledDataFormat dataFormat, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesDataFormat));
        public void InternalGetCachedSamplesDigitalLines(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesDigitalLines));
        public void InternalGetCachedSamplesF64(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out double[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesF64));
        public void InternalGetCachedSamplesI16(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out short[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesI16));
        public void InternalGetCachedSamplesI32(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out int[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesI32));
        public void InternalGetCachedSamplesU16(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out ushort[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesU16));
        public void InternalGetCachedSamplesU32(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out uint[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesU32));
        public void InternalGetCachedSamplesU8(ChannelType channelType, Api.ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out ulong sequenceNumber) => throw Unsupported(nameof(InternalGetCachedSamplesU8));
        /// <summary>
        /// Channel attribute default, desired and range getters take an int attributeID and throw
        /// without looking it up.
        /// </summary>
        public void InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue) => throw Unsupported(nameof(InternalGetChanAttributeDefaultF64));
        public void InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue) => throw Unsupported(nameof(InternalGetChanAttributeDefaultI32));
        public void InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue) => throw Unsupported(nameof(InternalGetChanAttributeDefaultString));
        public void InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue) => throw Unsupported(nameof(InternalGetChanAttributeDefaultU32));
        public void InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue) => throw Unsupported(nameof(InternalGetChanAttributeDefaultU64));
        public void InternalGetChanAttributeDesiredF64(string activeChannels, int attributeID, out double desiredValue) => throw Unsupported(nameof(InternalGetChanAttributeDesiredF64));
        public void InternalGetChanAttributeDesiredI32(string activeChannels, int attributeID, out int desiredValue) => throw Unsupported(nameof(InternalGetChanAttributeDesiredI32));
        public void InternalGetChanAttributeDesiredU32(string activeChannels, int attributeID, out uint desiredValue) => throw Unsupported(nameof(InternalGetChanAttributeDesiredU32));
        public void InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range) => throw Unsupported(nameof(InternalGetChanAttributeRangeF64));
        public void InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range) => throw Unsupported(nameof(InternalGetChanAttributeRangeI32));
        public void InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range) => throw Unsupported(nameof(InternalGetChanAttributeRangeString));
        public void InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range) => throw Unsupported(nameof(InternalGetChanAttributeRangeU32));
        public void InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range) => throw Unsupported(nameof(InternalGetChanAttributeRangeU64));
        /// <summary>
        /// Timing attribute default, desired and range getters throw for any attributeID.
        /// </summary>
        public void InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue) => throw Unsupported(nameof(InternalGetTimingAttributeDefaultF64));
        public void InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue) => throw Unsupported(nameof(InternalGetTimingAttributeDefaultI32));
        public void InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue) => throw Unsupported(nameof(InternalGetTimingAttributeDefaultString));
        public void InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue) => throw Unsupported(nameof(InternalGetTimingAttributeDefaultU32));
        public void InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue) => throw Unsupported(nameof(InternalGetTimingAttributeDefaultU64));
        public void InternalGetTimingAttributeDesiredF64(int attributeID, out double desiredValue) => throw Unsupported(nameof(InternalGetTimingAttributeDesiredF64));
        public void InternalGetTimingAttributeDesiredU32(int attributeID, out uint desiredValue) => throw Unsupported(nameof(InternalGetTimingAttributeDesiredU32));
        public void InternalGetTimingAttributeRangeF64(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTimingAttributeRangeF64));
        public void InternalGetTimingAttributeRangeI32(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTimingAttributeRangeI32));
        public void InternalGetTimingAttributeRangeString(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTimingAttributeRangeString));
        public void InternalGetTimingAttributeRangeU32(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTimingAttributeRangeU32));
        public void InternalGetTimingAttributeRangeU64(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTimingAttributeRangeU64));
        /// <summary>
        /// Trigger attribute default and range getters throw for any attributeID.
        /// </summary>
        public void InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue) => throw Unsupported(nameof(InternalGetTrigAttributeDefaultF64));
        public void InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue) => throw Unsupported(nameof(InternalGetTrigAttributeDefaultI32));
        public void InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue) => throw Unsupported(nameof(InternalGetTrigAttributeDefaultString));
        public void InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue) => throw Unsupported(nameof(InternalGetTrigAttributeDefaultU32));
        public void InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue) => throw Unsupported(nameof(InternalGetTrigAttributeDefaultU64));
        public void InternalGetTrigAttributeRangeF64(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTrigAttributeRangeF64));
        public void InternalGetTrigAttributeRangeI32(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTrigAttributeRangeI32));
        public void InternalGetTrigAttributeRangeString(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTrigAttributeRangeString));
        public void InternalGetTrigAttributeRangeU32(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTrigAttributeRangeU32));
        public void InternalGetTrigAttributeRangeU64(int attributeID, out string range) => throw Unsupported(nameof(InternalGetTrigAttributeRangeU64));
        /// <summary>
        /// Waveform reads throw before any timing array or read array is touched, so the caller's
        /// arrays keep their contents.
        /// </summary>
        public void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(InternalReadAnalogWaveform));
        public void InternalReadAnalogWaveform2DF64(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(InternalReadAnalogWaveform2DF64));
        /// <summary>
        /// The callback pointer and its IntPtr data are never invoked or stored, so passing
        /// IntPtr.Zero or a live callback makes no difference.
        /// </summary>
        public void InternalReadAnalogWaveformEx(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(InternalReadAnalogWaveformEx));
        public void InternalReadAnalogWaveformEx2DF64(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(InternalReadAnalogWaveformEx2DF64));
        /// <summary>
        /// The per-channel waveform read ignores readArrayPtrs and arraySizeInSampsPerChan; no
        /// pointer is dereferenced.
        /// </summary>
        public void InternalReadAnalogWaveformPerChan(int numSampsPerChan, double timeout, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, IntPtr[] readArrayPtrs, uint arraySizeInSampsPerChan, out int sampsPerChanRead) => throw Unsupported(nameof(InternalReadAnalogWaveformPerChan));
        /// <summary>
        /// Digital waveform reads throw before writing readArray or bytesPerChanArray.
        /// </summary>
        public void InternalReadDigitalWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray) => throw Unsupported(nameof(InternalReadDigitalWaveform));
        public void InternalReadDigitalWaveform2DDigitalState(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, DigitalState[,] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray) => throw Unsupported(nameof(InternalReadDigitalWaveform2DDigitalState));
        public void InternalReadDigitalWaveform3DDigitalState(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, DigitalState[,,] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray) => throw Unsupported(nameof(InternalReadDigitalWaveform3DDigitalState));
        /// <summary>
        /// Waveform writes throw before reading any of the caller's data. autoStart never starts
        /// anything.
        /// </summary>
        public void InternalWriteAnalogWaveformPerChan(int numSampsPerChan, int autoStart, double timeout, IntPtr[] writeArrayPtrs, out int sampsPerChanWritten) => throw Unsupported(nameof(InternalWriteAnalogWaveformPerChan));
        public void InternalWriteDigitalWaveform(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten) => throw Unsupported(nameof(InternalWriteDigitalWaveform));
        public void InternalWriteDigitalWaveform2DDigitalState(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, DigitalState[,] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten) => throw Unsupported(nameof(InternalWriteDigitalWaveform2DDigitalState));
        public void InternalWriteDigitalWaveform3DDigitalState(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, DigitalState[,,] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten) => throw Unsupported(nameof(InternalWriteDigitalWaveform3DDigitalState));
        /// <summary>
        /// Calibration methods, bridge offset nulling, shunt and thermocouple lead offset, throw
        /// without reading channel or resistor arguments.
        /// </summary>
        public void PerformBridgeOffsetNullingCal(string channel) => throw Unsupported(nameof(PerformBridgeOffsetNullingCal));
        public void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformBridgeOffsetNullingCalEx));
        public void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformBridgeShuntCal));
        public void PerformBridgeShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformBridgeShuntCalEx));
        public void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformStrainShuntCal));
        public void PerformStrainShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformStrainShuntCalEx));
        public void PerformThrmcplLeadOffsetNullingCal(string channel, int skipUnsupportedChannels) => throw Unsupported(nameof(PerformThrmcplLeadOffsetNullingCal));
        /// <summary>
        /// Analog array reads throw. readArray is never written, and sampsPerChanRead is never
        /// assigned.
        /// </summary>
        public void ReadAnalog2DF64(int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadAnalog2DF64));
        public void ReadAnalogF64(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadAnalogF64));
        /// <summary>
        /// Scalar reads throw regardless of timeout, so no wait happens.
        /// </summary>
        public void ReadAnalogScalarF64(double timeout, out double value) => throw Unsupported(nameof(ReadAnalogScalarF64));
        /// <summary>
        /// Binary reads for every integer width and both 1D and 2D layouts throw in the same way.
        /// </summary>
        public void ReadBinary2DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinary2DI16));
        public void ReadBinary2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinary2DI32));
        public void ReadBinary2DU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinary2DU16));
        public void ReadBinary2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinary2DU32));
        public void ReadBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinaryI16));
        public void ReadBinaryI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinaryI32));
        public void ReadBinaryU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinaryU16));
        public void ReadBinaryU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadBinaryU32));
        /// <summary>
        /// Counter reads, array and scalar, throw before reading the fill mode or the array.
        /// </summary>
        public void ReadCounter1DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounter1DI32));
        public void ReadCounter2DF64(int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounter2DF64));
        public void ReadCounter2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounter2DI32));
        public void ReadCounter2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounter2DU32));
        public void ReadCounterF64(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounterF64));
        public void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounterF64Ex));
        public void ReadCounterScalarF64(double timeout, out double value) => throw Unsupported(nameof(ReadCounterScalarF64));
        public void ReadCounterScalarU32(double timeout, out uint value) => throw Unsupported(nameof(ReadCounterScalarU32));
        public void ReadCounterU32(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounterU32));
        public void ReadCounterU32Ex(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCounterU32Ex));
        /// <summary>
        /// The CtrFreq, CtrTick and CtrTime reads throw; no struct array is filled.
        /// </summary>
        public void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCtrFreq));
        public void ReadCtrFreqScalar(double timeout, out CtrFreq value) => throw Unsupported(nameof(ReadCtrFreqScalar));
        public void ReadCtrTicks(int numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCtrTicks));
        public void ReadCtrTicksScalar(double timeout, out CtrTick value) => throw Unsupported(nameof(ReadCtrTicksScalar));
        public void ReadCtrTime(int numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out int sampsPerChanRead) => throw Unsupported(nameof(ReadCtrTime));
        public void ReadCtrTimeScalar(double timeout, out CtrTime value) => throw Unsupported(nameof(ReadCtrTimeScalar));
        /// <summary>
        /// Digital integer reads for every width and both 1D and 2D layouts throw.
        /// </summary>
        public void ReadDigital1DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital1DI16));
        public void ReadDigital1DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital1DI32));
        public void ReadDigital1DI8(int numSampsPerChan, double timeout, FillMode fillMode, sbyte[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital1DI8));
        public void ReadDigital2DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DI16));
        public void ReadDigital2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DI32));
        public void ReadDigital2DI8(int numSampsPerChan, double timeout, FillMode fillMode, sbyte[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DI8));
        public void ReadDigital2DU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DU16));
        public void ReadDigital2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DU32));
        public void ReadDigital2DU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[,] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigital2DU8));
        /// <summary>
        /// Digital line reads throw, and numBytesPerSamp is never assigned.
        /// </summary>
        public void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp) => throw Unsupported(nameof(ReadDigitalLines));
        public void ReadDigitalLines1DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[] readArray, out int sampsPerChanRead, out int numBytesPerSamp) => throw Unsupported(nameof(ReadDigitalLines1DBool));
        public void ReadDigitalLines2DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[,] readArray, out int sampsPerChanRead, out int numBytesPerSamp) => throw Unsupported(nameof(ReadDigitalLines2DBool));
        public void ReadDigitalLines3DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[,,] readArray, out int sampsPerChanRead, out int numBytesPerSamp) => throw Unsupported(nameof(ReadDigitalLines3DBool));
        public void ReadDigitalScalarU32(double timeout, out uint value) => throw Unsupported(nameof(ReadDigitalScalarU32));
        public void ReadDigitalU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigitalU16));
        public void ReadDigitalU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigitalU32));
        public void ReadDigitalU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead) => throw Unsupported(nameof(ReadDigitalU8));
        /// <summary>
        /// Power reads throw, leaving the caller's AIPowerMeasurement arrays untouched.
        /// </summary>
        public void ReadPowerBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, AIUnscaledPowerMeasurement[] value, out int sampsPerChanRead) => throw Unsupported(nameof(ReadPowerBinaryI16));
        public void ReadPowerF64(int numSampsPerChan, double timeout, FillMode fillMode, AIPowerMeasurement[] value, out int sampsPerChanRead) => throw Unsupported(nameof(ReadPowerF64));
        public void ReadPowerScalarF64(double timeout, out AIPowerMeasurement value) => throw Unsupported(nameof(ReadPowerScalarF64));
        /// <summary>
        /// Raw reads throw before writing any byte of readArray.
        /// </summary>
        public void ReadRaw(int numSampsPerChan, double timeout, byte[] readArray, out int sampsRead, out int numBytesPerSamp) => throw Unsupported(nameof(ReadRaw));
        /// <summary>
        /// Event registration throws. No callback is kept, so the callback is never invoked by this
        /// code.
        /// </summary>
        public void RegisterDoneEvent(uint options, DAQmxDoneEventCallbackPtr callbackFunction, IntPtr callbackData) => throw Unsupported(nameof(RegisterDoneEvent));
        public void RegisterEveryNSamplesEvent(EveryNSamplesEventType everyNsamplesEventType, uint nSamples, uint options, DAQmxEveryNSamplesEventCallbackPtr callbackFunction, IntPtr callbackData) => throw Unsupported(nameof(RegisterEveryNSamplesEvent));
        public void RegisterSignalEvent(Signal2 signalID, uint options, DAQmxSignalEventCallbackPtr callbackFunction, IntPtr callbackData) => throw Unsupported(nameof(RegisterSignalEvent));
        /// <summary>
        /// Calculated power resets are channel-scoped and throw for any channel.
        /// </summary>
        public void ResetAICalculatedPowerCurrentMax(string channel) => throw Unsupported(nameof(ResetAICalculatedPowerCurrentMax));
        public void ResetAICalculatedPowerCurrentMin(string channel) => throw Unsupported(nameof(ResetAICalculatedPowerCurrentMin));
        public void ResetAICalculatedPowerVoltageMax(string channel) => throw Unsupported(nameof(ResetAICalculatedPowerVoltageMax));
        public void ResetAICalculatedPowerVoltageMin(string channel) => throw Unsupported(nameof(ResetAICalculatedPowerVoltageMin));
        /// <summary>
        /// Per-device Ex resets throw for any deviceNames string.
        /// </summary>
        public void ResetAIConvActiveEdgeEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvActiveEdgeEx));
        public void ResetAIConvDigFltrEnableEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvDigFltrEnableEx));
        public void ResetAIConvDigFltrMinPulseWidthEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvDigFltrMinPulseWidthEx));
        public void ResetAIConvDigFltrTimebaseRateEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvDigFltrTimebaseRateEx));
        public void ResetAIConvDigFltrTimebaseSrcEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvDigFltrTimebaseSrcEx));
        public void ResetAIConvDigSyncEnableEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvDigSyncEnableEx));
        public void ResetAIConvRateEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvRateEx));
        public void ResetAIConvSrcEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvSrcEx));
        public void ResetAIConvTimebaseDivEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvTimebaseDivEx));
        public void ResetAIConvTimebaseSrcEx(string deviceNames) => throw Unsupported(nameof(ResetAIConvTimebaseSrcEx));
        /// <summary>
        /// The AI power units and AO offset and phase resets throw, like their getters and setters.
        /// </summary>
        public void ResetAIPowerUnits(string channel) => throw Unsupported(nameof(ResetAIPowerUnits));
        public void ResetAOCommonModeOffset(string channel) => throw Unsupported(nameof(ResetAOCommonModeOffset));
        public void ResetAOFuncGenStartPhase(string channel) => throw Unsupported(nameof(ResetAOFuncGenStartPhase));
        /// <summary>
        /// Generic int-coded resets for buffer and channel attributes throw without reading the
        /// code.
        /// </summary>
        public void ResetBufferAttribute(int attribute) => throw Unsupported(nameof(ResetBufferAttribute));
        public void ResetChanAttribute(string channel, int attribute) => throw Unsupported(nameof(ResetChanAttribute));
        /// <summary>
        /// Debug session resets throw, like the debug session getters and setters.
        /// </summary>
        public void ResetDebugSessionEnable() => throw Unsupported(nameof(ResetDebugSessionEnable));
        public void ResetDebugSessionPrivilegeLevel() => throw Unsupported(nameof(ResetDebugSessionPrivilegeLevel));
        public void ResetDebugSessionTargetDevices() => throw Unsupported(nameof(ResetDebugSessionTargetDevices));
        public void ResetDebugSessionTargetPhysChans() => throw Unsupported(nameof(ResetDebugSessionTargetPhysChans));
        public void ResetDebugSessionTargetPipeName() => throw Unsupported(nameof(ResetDebugSessionTargetPipeName));
        public void ResetDebugSessionTargetProcessId() => throw Unsupported(nameof(ResetDebugSessionTargetProcessId));
        public void ResetDebugSessionTargetTaskName() => throw Unsupported(nameof(ResetDebugSessionTargetTaskName));
        /// <summary>
        /// Delay-from-sample-clock Ex resets throw for every device list.
        /// </summary>
        public void ResetDelayFromSampClkDelayEx(string deviceNames) => throw Unsupported(nameof(ResetDelayFromSampClkDelayEx));
        public void ResetDelayFromSampClkDelayUnitsEx(string deviceNames) => throw Unsupported(nameof(ResetDelayFromSampClkDelayUnitsEx));
        /// <summary>
        /// The advance-complete delay reset throws, matching its getter and setter.
        /// </summary>
        public void ResetExportedAdvCmpltEventDelay() => throw Unsupported(nameof(ResetExportedAdvCmpltEventDelay));
        /// <summary>
        /// The generic exported-signal reset throws. Use the Id-based reset members above for the
        /// attributes they cover.
        /// </summary>
        public void ResetExportedSignalAttribute(int attribute) => throw Unsupported(nameof(ResetExportedSignalAttribute));
        /// <summary>
        /// Power resets are channel-scoped and throw.
        /// </summary>
        public void ResetPwrCurrentSetpoint(string channel) => throw Unsupported(nameof(ResetPwrCurrentSetpoint));
        public void ResetPwrIdleOutputBehavior(string channel) => throw Unsupported(nameof(ResetPwrIdleOutputBehavior));
        public void ResetPwrOutputEnable(string channel) => throw Unsupported(nameof(ResetPwrOutputEnable));
        public void ResetPwrRemoteSense(string channel) => throw Unsupported(nameof(ResetPwrRemoteSense));
        public void ResetPwrVoltageSetpoint(string channel) => throw Unsupported(nameof(ResetPwrVoltageSetpoint));
        /// <summary>
        /// Generic resets for read, real-time, switch scan, timing and trigger attributes ignore
        /// their int code and throw. ResetRealTimeAttribute does not fall back to the Id-based
        /// real-time resets above.
        /// </summary>
        public void ResetReadAttribute(int attribute) => throw Unsupported(nameof(ResetReadAttribute));
        public void ResetRealTimeAttribute(int attribute) => throw Unsupported(nameof(ResetRealTimeAttribute));
        public void ResetSwitchScanAttribute(int attribute) => throw Unsupported(nameof(ResetSwitchScanAttribute));
        public void ResetTimingAttribute(int attribute) => throw Unsupported(nameof(ResetTimingAttribute));
        public void ResetTimingAttributeEx(string deviceNames, int attribute) => throw Unsupported(nameof(ResetTimingAttributeEx));
        public void ResetTrigAttribute(int attribute) => throw Unsupported(nameof(ResetTrigAttribute));
        /// <summary>
        /// Watchdog resets keyed by a lines string throw for every line list and attribute code.
        /// </summary>
        public void ResetWatchdogAOExpirState(string lines) => throw Unsupported(nameof(ResetWatchdogAOExpirState));
        public void ResetWatchdogAOOutputType(string lines) => throw Unsupported(nameof(ResetWatchdogAOOutputType));
        public void ResetWatchdogAttribute(string lines, int attribute) => throw Unsupported(nameof(ResetWatchdogAttribute));
        public void ResetWatchdogCOExpirState(string lines) => throw Unsupported(nameof(ResetWatchdogCOExpirState));
        public void ResetWatchdogDOExpirState(string lines) => throw Unsupported(nameof(ResetWatchdogDOExpirState));
        public void ResetWatchdogExpirTrigTrigOnNetworkConnLoss() => throw Unsupported(nameof(ResetWatchdogExpirTrigTrigOnNetworkConnLoss));
        /// <summary>
        /// The generic write-attribute reset throws for any code.
        /// </summary>
        public void ResetWriteAttribute(int attribute) => throw Unsupported(nameof(ResetWriteAttribute));
        /// <summary>
        /// Saving a global channel or the task throws, so nothing is written; author and options
        /// are unused.
        /// </summary>
        public void SaveGlobalChan(string channelName, string saveAs, string author, uint options) => throw Unsupported(nameof(SaveGlobalChan));
        public void SaveTask(string saveAs, string author, uint options) => throw Unsupported(nameof(SaveTask));
        /// <summary>
        /// A software trigger is never sent; the call throws for every SoftwareTrigger value.
        /// </summary>
        public void SendSoftwareTrigger(SoftwareTrigger triggerID) => throw Unsupported(nameof(SendSoftwareTrigger));
        /// <summary>
        /// Calculated power setters throw before the channel or value is read.
        /// </summary>
        public void SetAICalculatedPowerCurrentMax(string channel, double data) => throw Unsupported(nameof(SetAICalculatedPowerCurrentMax));
        public void SetAICalculatedPowerCurrentMin(string channel, double data) => throw Unsupported(nameof(SetAICalculatedPowerCurrentMin));
        public void SetAICalculatedPowerVoltageMax(string channel, double data) => throw Unsupported(nameof(SetAICalculatedPowerVoltageMax));
        public void SetAICalculatedPowerVoltageMin(string channel, double data) => throw Unsupported(nameof(SetAICalculatedPowerVoltageMin));
        /// <summary>
        /// Per-device Ex setters throw, whatever device list or value is passed.
        /// </summary>
        public void SetAIConvActiveEdgeEx(string deviceNames, Edge1 data) => throw Unsupported(nameof(SetAIConvActiveEdgeEx));
        public void SetAIConvDigFltrEnableEx(string deviceNames, int data) => throw Unsupported(nameof(SetAIConvDigFltrEnableEx));
        public void SetAIConvDigFltrMinPulseWidthEx(string deviceNames, double data) => throw Unsupported(nameof(SetAIConvDigFltrMinPulseWidthEx));
        public void SetAIConvDigFltrTimebaseRateEx(string deviceNames, double data) => throw Unsupported(nameof(SetAIConvDigFltrTimebaseRateEx));
        public void SetAIConvDigFltrTimebaseSrcEx(string deviceNames, string data) => throw Unsupported(nameof(SetAIConvDigFltrTimebaseSrcEx));
        public void SetAIConvDigSyncEnableEx(string deviceNames, int data) => throw Unsupported(nameof(SetAIConvDigSyncEnableEx));
        public void SetAIConvRateEx(string deviceNames, double data) => throw Unsupported(nameof(SetAIConvRateEx));
        public void SetAIConvSrcEx(string deviceNames, string data) => throw Unsupported(nameof(SetAIConvSrcEx));
        public void SetAIConvTimebaseDivEx(string deviceNames, uint data) => throw Unsupported(nameof(SetAIConvTimebaseDivEx));
        public void SetAIConvTimebaseSrcEx(string deviceNames, MIOAIConvertTbSrc data) => throw Unsupported(nameof(SetAIConvTimebaseSrcEx));
        /// <summary>
        /// AI power units, AO common-mode offset and function generator start phase setters throw.
        /// </summary>
        public void SetAIPowerUnits(string channel, PowerUnits data) => throw Unsupported(nameof(SetAIPowerUnits));
        public void SetAOCommonModeOffset(string channel, double data) => throw Unsupported(nameof(SetAOCommonModeOffset));
        public void SetAOFuncGenStartPhase(string channel, double data) => throw Unsupported(nameof(SetAOFuncGenStartPhase));
        /// <summary>
        /// Time-based trigger and first-sample-clock setters that take PrecisionDateTime throw
        /// without reading the time.
        /// </summary>
        public void SetArmStartTrigTrigWhen(PrecisionDateTime data) => throw Unsupported(nameof(SetArmStartTrigTrigWhen));
        /// <summary>
        /// Debug session setters throw, and no pipe, process or task name is stored.
        /// </summary>
        public void SetDebugSessionEnable(int data) => throw Unsupported(nameof(SetDebugSessionEnable));
        public void SetDebugSessionPrivilegeLevel(Api.DebugPrivilegeLevel data) => throw Unsupported(nameof(SetDebugSessionPrivilegeLevel));
        public void SetDebugSessionTargetDevices(string data) => throw Unsupported(nameof(SetDebugSessionTargetDevices));
        public void SetDebugSessionTargetPhysChans(string data) => throw Unsupported(nameof(SetDebugSessionTargetPhysChans));
        public void SetDebugSessionTargetPipeName(string data) => throw Unsupported(nameof(SetDebugSessionTargetPipeName));
        public void SetDebugSessionTargetProcessId(int data) => throw Unsupported(nameof(SetDebugSessionTargetProcessId));
        public void SetDebugSessionTargetTaskName(string data) => throw Unsupported(nameof(SetDebugSessionTargetTaskName));
        /// <summary>
        /// Delay-from-sample-clock Ex setters throw for every device list and unit.
        /// </summary>
        public void SetDelayFromSampClkDelayEx(string deviceNames, double data) => throw Unsupported(nameof(SetDelayFromSampClkDelayEx));
        public void SetDelayFromSampClkDelayUnitsEx(string deviceNames, DigitalWidthUnits2 data) => throw Unsupported(nameof(SetDelayFromSampClkDelayUnitsEx));
        /// <summary>
        /// The advance-complete delay setter throws. The advance-complete width setter above stages
        /// its value instead.
        /// </summary>
        public void SetExportedAdvCmpltEventDelay(double data) => throw Unsupported(nameof(SetExportedAdvCmpltEventDelay));
        public void SetFirstSampClkWhen(PrecisionDateTime data) => throw Unsupported(nameof(SetFirstSampClkWhen));
        /// <summary>
        /// Power setters are channel-scoped and throw before any setpoint is read.
        /// </summary>
        public void SetPwrCurrentSetpoint(string channel, double data) => throw Unsupported(nameof(SetPwrCurrentSetpoint));
        public void SetPwrIdleOutputBehavior(string channel, PowerIdleOutputBehavior data) => throw Unsupported(nameof(SetPwrIdleOutputBehavior));
        public void SetPwrOutputEnable(string channel, int data) => throw Unsupported(nameof(SetPwrOutputEnable));
        public void SetPwrRemoteSense(string channel, Sense data) => throw Unsupported(nameof(SetPwrRemoteSense));
        public void SetPwrVoltageSetpoint(string channel, double data) => throw Unsupported(nameof(SetPwrVoltageSetpoint));
        /// <summary>
        /// The start trigger time and sync pulse time setters throw like the other
        /// PrecisionDateTime setters.
        /// </summary>
        public void SetStartTrigTrigWhen(PrecisionDateTime data) => throw Unsupported(nameof(SetStartTrigTrigWhen));
        public void SetSyncPulseTimeWhen(PrecisionDateTime data) => throw Unsupported(nameof(SetSyncPulseTimeWhen));
        /// <summary>
        /// Watchdog expiration state setters keyed by lines throw for every line list.
        /// </summary>
        public void SetWatchdogAOExpirState(string lines, double data) => throw Unsupported(nameof(SetWatchdogAOExpirState));
        public void SetWatchdogAOOutputType(string lines, WatchdogAOExpirState data) => throw Unsupported(nameof(SetWatchdogAOOutputType));
        public void SetWatchdogCOExpirState(string lines, WatchdogCOExpirState data) => throw Unsupported(nameof(SetWatchdogCOExpirState));
        public void SetWatchdogDOExpirState(string lines, DigitalLineState data) => throw Unsupported(nameof(SetWatchdogDOExpirState));
        /// <summary>
        /// The network-connection-loss watchdog setter throws, matching its getter and reset.
        /// </summary>
        public void SetWatchdogExpirTrigTrigOnNetworkConnLoss(int data) => throw Unsupported(nameof(SetWatchdogExpirTrigTrigOnNetworkConnLoss));
        /// <summary>
        /// No new log file is started; the call throws before the path is read.
        /// </summary>
        public void StartNewFile(string filePath) => throw Unsupported(nameof(StartNewFile));
        /// <summary>
        /// WaitForNextSampleClock throws at once, and isLate is never assigned.
        /// </summary>
        public void WaitForNextSampleClock(double timeout, out int isLate) => throw Unsupported(nameof(WaitForNextSampleClock));
        /// <summary>
        /// Both overloads pass nameof(WaitForValidTimestamp), so DateTime and PrecisionDateTime
        /// callers get the same message.
        /// </summary>
        public void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out DateTime timestamp) => throw Unsupported(nameof(WaitForValidTimestamp));
        public void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out PrecisionDateTime timestamp) => throw Unsupported(nameof(WaitForValidTimestamp));
        /// <summary>
        /// Throws at once instead of waiting, for every timeToWait, zero and negative values
        /// included.
        /// </summary>
        public void WaitUntilTaskDone(double timeToWait) => throw Unsupported(nameof(WaitUntilTaskDone));
        /// <summary>
        /// Analog writes throw. autoStart and timeout are not read, and writeArray is never read.
        /// </summary>
        public void WriteAnalog2DF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteAnalog2DF64));
        public void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteAnalogF64));
        public void WriteAnalogScalarF64(int autoStart, double timeout, double value) => throw Unsupported(nameof(WriteAnalogScalarF64));
        /// <summary>
        /// Binary writes for every integer width and both layouts throw before reading writeArray.
        /// </summary>
        public void WriteBinary2DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinary2DI16));
        public void WriteBinary2DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinary2DI32));
        public void WriteBinary2DU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinary2DU16));
        public void WriteBinary2DU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinary2DU32));
        public void WriteBinaryI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinaryI16));
        public void WriteBinaryI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinaryI32));
        public void WriteBinaryU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinaryU16));
        public void WriteBinaryU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteBinaryU32));
        /// <summary>
        /// Counter writes for CtrFreq, CtrTick and CtrTime, array and scalar, throw;
        /// numSampsPerChanWritten is never assigned.
        /// </summary>
        public void WriteCtrFreq(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrFreq[] value, out int numSampsPerChanWritten) => throw Unsupported(nameof(WriteCtrFreq));
        public void WriteCtrFreqScalar(int autoStart, double timeout, CtrFreq value) => throw Unsupported(nameof(WriteCtrFreqScalar));
        public void WriteCtrTicks(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTick[] value, out int numSampsPerChanWritten) => throw Unsupported(nameof(WriteCtrTicks));
        public void WriteCtrTicksScalar(int autoStart, double timeout, CtrTick value) => throw Unsupported(nameof(WriteCtrTicksScalar));
        public void WriteCtrTime(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTime[] value, out int numSampsPerChanWritten) => throw Unsupported(nameof(WriteCtrTime));
        public void WriteCtrTimeScalar(int autoStart, double timeout, CtrTime value) => throw Unsupported(nameof(WriteCtrTimeScalar));
        /// <summary>
        /// Digital integer writes for every width and layout throw.
        /// </summary>
        public void WriteDigital1DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital1DI16));
        public void WriteDigital1DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital1DI32));
        public void WriteDigital1DI8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital1DI8));
        public void WriteDigital2DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DI16));
        public void WriteDigital2DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DI32));
        public void WriteDigital2DI8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DI8));
        public void WriteDigital2DU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DU16));
        public void WriteDigital2DU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DU32));
        public void WriteDigital2DU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigital2DU8));
        /// <summary>
        /// Digital line writes with byte or bool arrays of one to three dimensions throw without
        /// reading the arrays.
        /// </summary>
        public void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalLines));
        public void WriteDigitalLines1DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalLines1DBool));
        public void WriteDigitalLines2DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalLines2DBool));
        public void WriteDigitalLines3DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[,,] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalLines3DBool));
        /// <summary>
        /// The scalar digital write throws whatever uint value is given.
        /// </summary>
        public void WriteDigitalScalarU32(int autoStart, double timeout, uint value) => throw Unsupported(nameof(WriteDigitalScalarU32));
        public void WriteDigitalU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalU16));
        public void WriteDigitalU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalU32));
        public void WriteDigitalU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteDigitalU8));
        /// <summary>
        /// The raw write throws before any byte of writeArray is read.
        /// </summary>
        public void WriteRaw(int numSamps, int autoStart, double timeout, byte[] writeArray, out int sampsPerChanWritten) => throw Unsupported(nameof(WriteRaw));

        /// <summary>
        /// Builds the exception but does not throw it. Callers write throw Unsupported(...), which
        /// lets each expression-bodied member above be a throw expression. Being protected static,
        /// it needs no instance and can be called from derived proxies.
        /// </summary>
        protected static NotSupportedException Unsupported(string member)
        {
            // For example, Unsupported(nameof(ReadAnalogF64)) returns an exception whose message
            // is "The JSON task configuration does not support ReadAnalogF64." A null member name
            // gives the message with nothing between "support " and the period, because string
            // concatenation treats null as empty.
            return new NotSupportedException("The JSON task configuration does not support " + member + ".");
        }
    }
}
