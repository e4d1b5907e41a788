using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Handler for reading the encoder B digital filter timebase source; a test assigns a
        /// lambda whose out parameter supplies the value the code under test will receive, or
        /// leaves it null to get the fallback.
        /// </summary>
        public GetCIEncoderBInputDigFltrTimebaseSrcDelegate GetCIEncoderBInputDigFltrTimebaseSrc { get; set; }
        /// <summary>
        /// Explicit implementation, so this body is reached only through an IDaqTask reference;
        /// code holding the concrete DaqTask type sees the delegate property of the same name
        /// instead.
        /// </summary>
        void IDaqTask.GetCIEncoderBInputDigFltrTimebaseSrc(string channel, out string data) {
            // Needed because C# requires an out parameter to be assigned on every path, and the
            // null-conditional call below may not run; with no handler the caller receives null
            // for this string.
            data = default;
            // The property getter is evaluated once and the handler is invoked only if non-null;
            // any exception the handler throws reaches the caller unchanged, which lets a test
            // simulate a driver error.
            GetCIEncoderBInputDigFltrTimebaseSrc?.Invoke(channel, out data);
        }
        /// <summary>
        /// Handler that observes writes of the B timebase source; a test can capture the channel
        /// and value here to assert what the code under test sent.
        /// </summary>
        public SetCIEncoderBInputDigFltrTimebaseSrcDelegate SetCIEncoderBInputDigFltrTimebaseSrc { get; set; }
        /// <summary>
        /// The written value is not stored by this class, so a later Get returns whatever the Get
        /// handler produces, not the value passed here, unless the test wires the two handlers to a
        /// shared variable.
        /// </summary>
        void IDaqTask.SetCIEncoderBInputDigFltrTimebaseSrc(string channel, string data) {
            // With no handler assigned the write is silently dropped rather than rejected, so a
            // test that needs to detect an unexpected write must assign a handler that throws or
            // records it.
            SetCIEncoderBInputDigFltrTimebaseSrc?.Invoke(channel, data);
        }
        /// <summary>
        /// Reset handler receives only the channel name; there is no value argument, and nothing in
        /// this class reverts a value afterwards.
        /// </summary>
        public ResetCIEncoderBInputDigFltrTimebaseSrcDelegate ResetCIEncoderBInputDigFltrTimebaseSrc { get; set; }
        /// <summary>
        /// Reset calls take part in no ordering with the Get and Set members; each of the three
        /// handlers is independent and may be set, cleared or replaced at any time between calls.
        /// </summary>
        void IDaqTask.ResetCIEncoderBInputDigFltrTimebaseSrc(string channel) {
            ResetCIEncoderBInputDigFltrTimebaseSrc?.Invoke(channel);
        }
        /// <summary>
        /// Handler for a double-valued property; for example, a handler that assigns 2.5 makes the
        /// code under test read 2.5, while leaving it null makes it read 0.0.
        /// </summary>
        public GetCIEncoderBInputDigFltrTimebaseRateDelegate GetCIEncoderBInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetCIEncoderBInputDigFltrTimebaseRate(string channel, out double data) {
            // Pre-assigns 0.0 so the out argument is defined even when no handler runs.
            data = default;
            GetCIEncoderBInputDigFltrTimebaseRate?.Invoke(channel, out data);
        }
        public SetCIEncoderBInputDigFltrTimebaseRateDelegate SetCIEncoderBInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetCIEncoderBInputDigFltrTimebaseRate(string channel, double data) {
            SetCIEncoderBInputDigFltrTimebaseRate?.Invoke(channel, data);
        }
        public ResetCIEncoderBInputDigFltrTimebaseRateDelegate ResetCIEncoderBInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetCIEncoderBInputDigFltrTimebaseRate(string channel) {
            ResetCIEncoderBInputDigFltrTimebaseRate?.Invoke(channel);
        }
        /// <summary>
        /// Synchronization enable is carried as Int32 rather than bool, so a handler can return any
        /// integer, not just 0 or 1, and an unset handler yields 0.
        /// </summary>
        public GetCIEncoderBInputDigSyncEnableDelegate GetCIEncoderBInputDigSyncEnable { get; set; }
        void IDaqTask.GetCIEncoderBInputDigSyncEnable(string channel, out Int32 data) {
            // Default for Int32 is 0, which is what a caller sees when this handler is left null.
            data = default;
            GetCIEncoderBInputDigSyncEnable?.Invoke(channel, out data);
        }
        public SetCIEncoderBInputDigSyncEnableDelegate SetCIEncoderBInputDigSyncEnable { get; set; }
        void IDaqTask.SetCIEncoderBInputDigSyncEnable(string channel, Int32 data) {
            SetCIEncoderBInputDigSyncEnable?.Invoke(channel, data);
        }
        public ResetCIEncoderBInputDigSyncEnableDelegate ResetCIEncoderBInputDigSyncEnable { get; set; }
        void IDaqTask.ResetCIEncoderBInputDigSyncEnable(string channel) {
            ResetCIEncoderBInputDigSyncEnable?.Invoke(channel);
        }
        /// <summary>
        /// Encoder Z terminal name handler; the getter and setter pass strings straight through
        /// without trimming, validating or copying checks.
        /// </summary>
        public GetCIEncoderZInputTermDelegate GetCIEncoderZInputTerm { get; set; }
        void IDaqTask.GetCIEncoderZInputTerm(string channel, out string data) {
            // A null string is the fallback here, so code under test that dereferences the result
            // will throw if a test forgets to assign the handler.
            data = default;
            GetCIEncoderZInputTerm?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputTermDelegate SetCIEncoderZInputTerm { get; set; }
        void IDaqTask.SetCIEncoderZInputTerm(string channel, string data) {
            SetCIEncoderZInputTerm?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputTermDelegate ResetCIEncoderZInputTerm { get; set; }
        void IDaqTask.ResetCIEncoderZInputTerm(string channel) {
            ResetCIEncoderZInputTerm?.Invoke(channel);
        }
        /// <summary>
        /// Terminal configuration uses the InputTermCfg2 enum type; tests supply a specific member
        /// through the out parameter of the handler.
        /// </summary>
        public GetCIEncoderZInputTermCfgDelegate GetCIEncoderZInputTermCfg { get; set; }
        void IDaqTask.GetCIEncoderZInputTermCfg(string channel, out InputTermCfg2 data) {
            // default for an enum is the value 0 converted to that enum, which need not match any
            // named member of InputTermCfg2.
            data = default;
            GetCIEncoderZInputTermCfg?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputTermCfgDelegate SetCIEncoderZInputTermCfg { get; set; }
        void IDaqTask.SetCIEncoderZInputTermCfg(string channel, InputTermCfg2 data) {
            SetCIEncoderZInputTermCfg?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputTermCfgDelegate ResetCIEncoderZInputTermCfg { get; set; }
        void IDaqTask.ResetCIEncoderZInputTermCfg(string channel) {
            ResetCIEncoderZInputTermCfg?.Invoke(channel);
        }
        /// <summary>
        /// Logic-level behavior handler for the Z input, typed as LogicLvlBehavior; the same type
        /// is used by the pulse-width variant further down, so one test lambda can serve both.
        /// </summary>
        public GetCIEncoderZInputLogicLvlBehaviorDelegate GetCIEncoderZInputLogicLvlBehavior { get; set; }
        void IDaqTask.GetCIEncoderZInputLogicLvlBehavior(string channel, out LogicLvlBehavior data) {
            // Falls back to the zero value of LogicLvlBehavior when no handler is set.
            data = default;
            GetCIEncoderZInputLogicLvlBehavior?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputLogicLvlBehaviorDelegate SetCIEncoderZInputLogicLvlBehavior { get; set; }
        void IDaqTask.SetCIEncoderZInputLogicLvlBehavior(string channel, LogicLvlBehavior data) {
            SetCIEncoderZInputLogicLvlBehavior?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputLogicLvlBehaviorDelegate ResetCIEncoderZInputLogicLvlBehavior { get; set; }
        void IDaqTask.ResetCIEncoderZInputLogicLvlBehavior(string channel) {
            ResetCIEncoderZInputLogicLvlBehavior?.Invoke(channel);
        }
        /// <summary>
        /// Z-input digital filter enable handler, again an Int32 flag with 0 as the unset fallback.
        /// </summary>
        public GetCIEncoderZInputDigFltrEnableDelegate GetCIEncoderZInputDigFltrEnable { get; set; }
        void IDaqTask.GetCIEncoderZInputDigFltrEnable(string channel, out Int32 data) {
            data = default;
            GetCIEncoderZInputDigFltrEnable?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputDigFltrEnableDelegate SetCIEncoderZInputDigFltrEnable { get; set; }
        void IDaqTask.SetCIEncoderZInputDigFltrEnable(string channel, Int32 data) {
            SetCIEncoderZInputDigFltrEnable?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputDigFltrEnableDelegate ResetCIEncoderZInputDigFltrEnable { get; set; }
        void IDaqTask.ResetCIEncoderZInputDigFltrEnable(string channel) {
            ResetCIEncoderZInputDigFltrEnable?.Invoke(channel);
        }
        /// <summary>
        /// Minimum pulse width for the Z-input filter is a double; example: a handler assigning
        /// 1e-6 gives the caller 1e-6, otherwise 0.0.
        /// </summary>
        public GetCIEncoderZInputDigFltrMinPulseWidthDelegate GetCIEncoderZInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetCIEncoderZInputDigFltrMinPulseWidth(string channel, out double data) {
            data = default;
            GetCIEncoderZInputDigFltrMinPulseWidth?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputDigFltrMinPulseWidthDelegate SetCIEncoderZInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetCIEncoderZInputDigFltrMinPulseWidth(string channel, double data) {
            SetCIEncoderZInputDigFltrMinPulseWidth?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputDigFltrMinPulseWidthDelegate ResetCIEncoderZInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetCIEncoderZInputDigFltrMinPulseWidth(string channel) {
            ResetCIEncoderZInputDigFltrMinPulseWidth?.Invoke(channel);
        }
        /// <summary>
        /// Z-input filter timebase source, mirroring the B-input trio at the top; only the handler
        /// names differ, so B and Z handlers must be assigned separately.
        /// </summary>
        public GetCIEncoderZInputDigFltrTimebaseSrcDelegate GetCIEncoderZInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetCIEncoderZInputDigFltrTimebaseSrc(string channel, out string data) {
            data = default;
            GetCIEncoderZInputDigFltrTimebaseSrc?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputDigFltrTimebaseSrcDelegate SetCIEncoderZInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetCIEncoderZInputDigFltrTimebaseSrc(string channel, string data) {
            SetCIEncoderZInputDigFltrTimebaseSrc?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputDigFltrTimebaseSrcDelegate ResetCIEncoderZInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetCIEncoderZInputDigFltrTimebaseSrc(string channel) {
            ResetCIEncoderZInputDigFltrTimebaseSrc?.Invoke(channel);
        }
        /// <summary>
        /// Z-input filter timebase rate handler, a double with 0.0 as the fallback.
        /// </summary>
        public GetCIEncoderZInputDigFltrTimebaseRateDelegate GetCIEncoderZInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetCIEncoderZInputDigFltrTimebaseRate(string channel, out double data) {
            data = default;
            GetCIEncoderZInputDigFltrTimebaseRate?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputDigFltrTimebaseRateDelegate SetCIEncoderZInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetCIEncoderZInputDigFltrTimebaseRate(string channel, double data) {
            SetCIEncoderZInputDigFltrTimebaseRate?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputDigFltrTimebaseRateDelegate ResetCIEncoderZInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetCIEncoderZInputDigFltrTimebaseRate(string channel) {
            ResetCIEncoderZInputDigFltrTimebaseRate?.Invoke(channel);
        }
        /// <summary>
        /// Z-input synchronization enable handler; the Get, Set and Reset members each invoke only
        /// their own delegate, so setting one does not affect the others.
        /// </summary>
        public GetCIEncoderZInputDigSyncEnableDelegate GetCIEncoderZInputDigSyncEnable { get; set; }
        void IDaqTask.GetCIEncoderZInputDigSyncEnable(string channel, out Int32 data) {
            data = default;
            GetCIEncoderZInputDigSyncEnable?.Invoke(channel, out data);
        }
        public SetCIEncoderZInputDigSyncEnableDelegate SetCIEncoderZInputDigSyncEnable { get; set; }
        void IDaqTask.SetCIEncoderZInputDigSyncEnable(string channel, Int32 data) {
            SetCIEncoderZInputDigSyncEnable?.Invoke(channel, data);
        }
        public ResetCIEncoderZInputDigSyncEnableDelegate ResetCIEncoderZInputDigSyncEnable { get; set; }
        void IDaqTask.ResetCIEncoderZInputDigSyncEnable(string channel) {
            ResetCIEncoderZInputDigSyncEnable?.Invoke(channel);
        }
        /// <summary>
        /// Z index enable is an Int32; note this trio and the next two cover index behavior rather
        /// than the input filter.
        /// </summary>
        public GetCIEncoderZIndexEnableDelegate GetCIEncoderZIndexEnable { get; set; }
        void IDaqTask.GetCIEncoderZIndexEnable(string channel, out Int32 data) {
            data = default;
            GetCIEncoderZIndexEnable?.Invoke(channel, out data);
        }
        public SetCIEncoderZIndexEnableDelegate SetCIEncoderZIndexEnable { get; set; }
        void IDaqTask.SetCIEncoderZIndexEnable(string channel, Int32 data) {
            SetCIEncoderZIndexEnable?.Invoke(channel, data);
        }
        public ResetCIEncoderZIndexEnableDelegate ResetCIEncoderZIndexEnable { get; set; }
        void IDaqTask.ResetCIEncoderZIndexEnable(string channel) {
            ResetCIEncoderZIndexEnable?.Invoke(channel);
        }
        /// <summary>
        /// Z index value is exchanged as a double; a Set with 3.0 followed by a Get returns 3.0
        /// only if the test's Get handler reads back what its Set handler stored.
        /// </summary>
        public GetCIEncoderZIndexValDelegate GetCIEncoderZIndexVal { get; set; }
        void IDaqTask.GetCIEncoderZIndexVal(string channel, out double data) {
            // Pre-assigns 0.0 for the case where no Get handler is present.
            data = default;
            GetCIEncoderZIndexVal?.Invoke(channel, out data);
        }
        public SetCIEncoderZIndexValDelegate SetCIEncoderZIndexVal { get; set; }
        void IDaqTask.SetCIEncoderZIndexVal(string channel, double data) {
            SetCIEncoderZIndexVal?.Invoke(channel, data);
        }
        public ResetCIEncoderZIndexValDelegate ResetCIEncoderZIndexVal { get; set; }
        void IDaqTask.ResetCIEncoderZIndexVal(string channel) {
            ResetCIEncoderZIndexVal?.Invoke(channel);
        }
        /// <summary>
        /// Z index phase handler typed as EncoderZIndexPhase1; a test returns the phase it wants
        /// the code under test to observe.
        /// </summary>
        public GetCIEncoderZIndexPhaseDelegate GetCIEncoderZIndexPhase { get; set; }
        void IDaqTask.GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data) {
            // Zero value of EncoderZIndexPhase1 is returned when the handler is null.
            data = default;
            GetCIEncoderZIndexPhase?.Invoke(channel, out data);
        }
        public SetCIEncoderZIndexPhaseDelegate SetCIEncoderZIndexPhase { get; set; }
        void IDaqTask.SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data) {
            SetCIEncoderZIndexPhase?.Invoke(channel, data);
        }
        public ResetCIEncoderZIndexPhaseDelegate ResetCIEncoderZIndexPhase { get; set; }
        void IDaqTask.ResetCIEncoderZIndexPhase(string channel) {
            ResetCIEncoderZIndexPhase?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width units handler uses TimeUnits3, a different enum from the TimeUnits used by
        /// the timestamp units below, so the two are not interchangeable in test lambdas.
        /// </summary>
        public GetCIPulseWidthUnitsDelegate GetCIPulseWidthUnits { get; set; }
        void IDaqTask.GetCIPulseWidthUnits(string channel, out TimeUnits3 data) {
            // The out argument starts at the zero value of TimeUnits3.
            data = default;
            GetCIPulseWidthUnits?.Invoke(channel, out data);
        }
        public SetCIPulseWidthUnitsDelegate SetCIPulseWidthUnits { get; set; }
        void IDaqTask.SetCIPulseWidthUnits(string channel, TimeUnits3 data) {
            SetCIPulseWidthUnits?.Invoke(channel, data);
        }
        public ResetCIPulseWidthUnitsDelegate ResetCIPulseWidthUnits { get; set; }
        void IDaqTask.ResetCIPulseWidthUnits(string channel) {
            ResetCIPulseWidthUnits?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width terminal handler; string in and out, with null as the fallback value.
        /// </summary>
        public GetCIPulseWidthTermDelegate GetCIPulseWidthTerm { get; set; }
        void IDaqTask.GetCIPulseWidthTerm(string channel, out string data) {
            data = default;
            GetCIPulseWidthTerm?.Invoke(channel, out data);
        }
        public SetCIPulseWidthTermDelegate SetCIPulseWidthTerm { get; set; }
        void IDaqTask.SetCIPulseWidthTerm(string channel, string data) {
            SetCIPulseWidthTerm?.Invoke(channel, data);
        }
        public ResetCIPulseWidthTermDelegate ResetCIPulseWidthTerm { get; set; }
        void IDaqTask.ResetCIPulseWidthTerm(string channel) {
            ResetCIPulseWidthTerm?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width terminal configuration shares InputTermCfg2 with the encoder Z configuration
        /// above.
        /// </summary>
        public GetCIPulseWidthTermCfgDelegate GetCIPulseWidthTermCfg { get; set; }
        void IDaqTask.GetCIPulseWidthTermCfg(string channel, out InputTermCfg2 data) {
            data = default;
            GetCIPulseWidthTermCfg?.Invoke(channel, out data);
        }
        public SetCIPulseWidthTermCfgDelegate SetCIPulseWidthTermCfg { get; set; }
        void IDaqTask.SetCIPulseWidthTermCfg(string channel, InputTermCfg2 data) {
            SetCIPulseWidthTermCfg?.Invoke(channel, data);
        }
        public ResetCIPulseWidthTermCfgDelegate ResetCIPulseWidthTermCfg { get; set; }
        void IDaqTask.ResetCIPulseWidthTermCfg(string channel) {
            ResetCIPulseWidthTermCfg?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width logic-level behavior handler, the same LogicLvlBehavior type as the Z-input
        /// version.
        /// </summary>
        public GetCIPulseWidthLogicLvlBehaviorDelegate GetCIPulseWidthLogicLvlBehavior { get; set; }
        void IDaqTask.GetCIPulseWidthLogicLvlBehavior(string channel, out LogicLvlBehavior data) {
            data = default;
            GetCIPulseWidthLogicLvlBehavior?.Invoke(channel, out data);
        }
        public SetCIPulseWidthLogicLvlBehaviorDelegate SetCIPulseWidthLogicLvlBehavior { get; set; }
        void IDaqTask.SetCIPulseWidthLogicLvlBehavior(string channel, LogicLvlBehavior data) {
            SetCIPulseWidthLogicLvlBehavior?.Invoke(channel, data);
        }
        public ResetCIPulseWidthLogicLvlBehaviorDelegate ResetCIPulseWidthLogicLvlBehavior { get; set; }
        void IDaqTask.ResetCIPulseWidthLogicLvlBehavior(string channel) {
            ResetCIPulseWidthLogicLvlBehavior?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width digital filter enable, an Int32 whose unset fallback is 0.
        /// </summary>
        public GetCIPulseWidthDigFltrEnableDelegate GetCIPulseWidthDigFltrEnable { get; set; }
        void IDaqTask.GetCIPulseWidthDigFltrEnable(string channel, out Int32 data) {
            data = default;
            GetCIPulseWidthDigFltrEnable?.Invoke(channel, out data);
        }
        public SetCIPulseWidthDigFltrEnableDelegate SetCIPulseWidthDigFltrEnable { get; set; }
        void IDaqTask.SetCIPulseWidthDigFltrEnable(string channel, Int32 data) {
            SetCIPulseWidthDigFltrEnable?.Invoke(channel, data);
        }
        public ResetCIPulseWidthDigFltrEnableDelegate ResetCIPulseWidthDigFltrEnable { get; set; }
        void IDaqTask.ResetCIPulseWidthDigFltrEnable(string channel) {
            ResetCIPulseWidthDigFltrEnable?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width filter minimum width handler, a double that falls back to 0.0.
        /// </summary>
        public GetCIPulseWidthDigFltrMinPulseWidthDelegate GetCIPulseWidthDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetCIPulseWidthDigFltrMinPulseWidth(string channel, out double data) {
            data = default;
            GetCIPulseWidthDigFltrMinPulseWidth?.Invoke(channel, out data);
        }
        public SetCIPulseWidthDigFltrMinPulseWidthDelegate SetCIPulseWidthDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetCIPulseWidthDigFltrMinPulseWidth(string channel, double data) {
            SetCIPulseWidthDigFltrMinPulseWidth?.Invoke(channel, data);
        }
        public ResetCIPulseWidthDigFltrMinPulseWidthDelegate ResetCIPulseWidthDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetCIPulseWidthDigFltrMinPulseWidth(string channel) {
            ResetCIPulseWidthDigFltrMinPulseWidth?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width filter timebase source, a string that falls back to null.
        /// </summary>
        public GetCIPulseWidthDigFltrTimebaseSrcDelegate GetCIPulseWidthDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetCIPulseWidthDigFltrTimebaseSrc(string channel, out string data) {
            data = default;
            GetCIPulseWidthDigFltrTimebaseSrc?.Invoke(channel, out data);
        }
        public SetCIPulseWidthDigFltrTimebaseSrcDelegate SetCIPulseWidthDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetCIPulseWidthDigFltrTimebaseSrc(string channel, string data) {
            SetCIPulseWidthDigFltrTimebaseSrc?.Invoke(channel, data);
        }
        public ResetCIPulseWidthDigFltrTimebaseSrcDelegate ResetCIPulseWidthDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetCIPulseWidthDigFltrTimebaseSrc(string channel) {
            ResetCIPulseWidthDigFltrTimebaseSrc?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width filter timebase rate handler, a double that falls back to 0.0.
        /// </summary>
        public GetCIPulseWidthDigFltrTimebaseRateDelegate GetCIPulseWidthDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetCIPulseWidthDigFltrTimebaseRate(string channel, out double data) {
            data = default;
            GetCIPulseWidthDigFltrTimebaseRate?.Invoke(channel, out data);
        }
        public SetCIPulseWidthDigFltrTimebaseRateDelegate SetCIPulseWidthDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetCIPulseWidthDigFltrTimebaseRate(string channel, double data) {
            SetCIPulseWidthDigFltrTimebaseRate?.Invoke(channel, data);
        }
        public ResetCIPulseWidthDigFltrTimebaseRateDelegate ResetCIPulseWidthDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetCIPulseWidthDigFltrTimebaseRate(string channel) {
            ResetCIPulseWidthDigFltrTimebaseRate?.Invoke(channel);
        }
        /// <summary>
        /// Pulse-width synchronization enable handler, an Int32 that falls back to 0.
        /// </summary>
        public GetCIPulseWidthDigSyncEnableDelegate GetCIPulseWidthDigSyncEnable { get; set; }
        void IDaqTask.GetCIPulseWidthDigSyncEnable(string channel, out Int32 data) {
            data = default;
            GetCIPulseWidthDigSyncEnable?.Invoke(channel, out data);
        }
        public SetCIPulseWidthDigSyncEnableDelegate SetCIPulseWidthDigSyncEnable { get; set; }
        void IDaqTask.SetCIPulseWidthDigSyncEnable(string channel, Int32 data) {
            SetCIPulseWidthDigSyncEnable?.Invoke(channel, data);
        }
        public ResetCIPulseWidthDigSyncEnableDelegate ResetCIPulseWidthDigSyncEnable { get; set; }
        void IDaqTask.ResetCIPulseWidthDigSyncEnable(string channel) {
            ResetCIPulseWidthDigSyncEnable?.Invoke(channel);
        }
        /// <summary>
        /// Starting edge handler typed as Edge1; a test picks the edge value the code under test
        /// will see on read.
        /// </summary>
        public GetCIPulseWidthStartingEdgeDelegate GetCIPulseWidthStartingEdge { get; set; }
        void IDaqTask.GetCIPulseWidthStartingEdge(string channel, out Edge1 data) {
            // Unset handler yields the zero value of Edge1.
            data = default;
            GetCIPulseWidthStartingEdge?.Invoke(channel, out data);
        }
        public SetCIPulseWidthStartingEdgeDelegate SetCIPulseWidthStartingEdge { get; set; }
        void IDaqTask.SetCIPulseWidthStartingEdge(string channel, Edge1 data) {
            SetCIPulseWidthStartingEdge?.Invoke(channel, data);
        }
        public ResetCIPulseWidthStartingEdgeDelegate ResetCIPulseWidthStartingEdge { get; set; }
        void IDaqTask.ResetCIPulseWidthStartingEdge(string channel) {
            ResetCIPulseWidthStartingEdge?.Invoke(channel);
        }
        /// <summary>
        /// Timestamp units handler, typed as TimeUnits rather than TimeUnits3.
        /// </summary>
        public GetCITimestampUnitsDelegate GetCITimestampUnits { get; set; }
        void IDaqTask.GetCITimestampUnits(string channel, out TimeUnits data) {
            // The caller receives the zero value of TimeUnits when no handler is set.
            data = default;
            GetCITimestampUnits?.Invoke(channel, out data);
        }
        public SetCITimestampUnitsDelegate SetCITimestampUnits { get; set; }
        void IDaqTask.SetCITimestampUnits(string channel, TimeUnits data) {
            SetCITimestampUnits?.Invoke(channel, data);
        }
        public ResetCITimestampUnitsDelegate ResetCITimestampUnits { get; set; }
        void IDaqTask.ResetCITimestampUnits(string channel) {
            ResetCITimestampUnits?.Invoke(channel);
        }
        /// <summary>
        /// Initial seconds is an unsigned 32-bit value, so a handler can return values up to
        /// 4294967295 but never a negative number.
        /// </summary>
        public GetCITimestampInitialSecondsDelegate GetCITimestampInitialSeconds { get; set; }
        void IDaqTask.GetCITimestampInitialSeconds(string channel, out UInt32 data) {
            data = default;
            // Because the default was written first, a handler that throws before assigning still
            // leaves data at 0 in the local, though the exception prevents the caller from using
            // it.
            GetCITimestampInitialSeconds?.Invoke(channel, out data);
        }
        public SetCITimestampInitialSecondsDelegate SetCITimestampInitialSeconds { get; set; }
        /// <summary>
        /// Setter forwards the UInt32 unchanged; the type keeps negative values from ever reaching
        /// the handler.
        /// </summary>
        void IDaqTask.SetCITimestampInitialSeconds(string channel, UInt32 data) {
            SetCITimestampInitialSeconds?.Invoke(channel, data);
        }
        public ResetCITimestampInitialSecondsDelegate ResetCITimestampInitialSeconds { get; set; }
        void IDaqTask.ResetCITimestampInitialSeconds(string channel) {
            ResetCITimestampInitialSeconds?.Invoke(channel);
        }
        /// <summary>
        /// GPS synchronization method handler, typed as GpsSignalType1.
        /// </summary>
        public GetCIGPSSyncMethodDelegate GetCIGPSSyncMethod { get; set; }
        void IDaqTask.GetCIGPSSyncMethod(string channel, out GpsSignalType1 data) {
            data = default;
            // Returns the zero value of GpsSignalType1 to the caller when this handler is null.
            GetCIGPSSyncMethod?.Invoke(channel, out data);
        }
        /// <summary>
        /// Handler property for writing the GPS synchronization method; like the other Set
        /// properties, it receives the channel and value and stores nothing itself.
        /// </summary>
        public SetCIGPSSyncMethodDelegate SetCIGPSSyncMethod { get; set; }
    }
}
