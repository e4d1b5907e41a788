/*
 * Implements the timing and start-trigger attribute accessors of DaqTaskProxy by passing each
 * call, unchanged, to one of two objects reached through this.Attributes. The timing members go to
 * Attributes.Timing, and the start-trigger members from GetStartTrigType onward go to
 * Attributes.Trigger. Most attributes come as a Get/Set/Reset trio: Get fills an out parameter,
 * Set hands a value down, and Reset takes no argument. No member here stores state, checks input
 * or catches exceptions, so ranges, null handling and failures are decided by the Timing and
 * Trigger objects. Attributes is read afresh on every call, so nothing is cached between calls.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
    using System;

    internal abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// The rate goes down exactly as given, with no range check here, so a zero, negative or
        /// NaN rate reaches Attributes.Timing unchanged and any rejection comes from there.
        /// </summary>
        public void SetAIConvRate(double data)
        {
            // Attributes is evaluated at each call rather than held in a field of this partial
            // class, so whatever it returns at the moment of the call receives the value.
            this.Attributes.Timing.SetAIConvRate(data);
        }

        /// <summary>
        /// Reset passes no value, so the default that results is chosen entirely by
        /// Attributes.Timing and is not known to this class.
        /// </summary>
        public void ResetAIConvRate()
        {
            this.Attributes.Timing.ResetAIConvRate();
        }

        /// <summary>
        /// No Set or Reset counterpart is declared beside this getter, so the maximum rate can be
        /// read through this proxy but not written.
        /// </summary>
        public void GetAIConvMaxRate(out double data)
        {
            // The out parameter is passed straight through as an out argument, so the callee must
            // assign it and this method adds no default of its own.
            this.Attributes.Timing.GetAIConvMaxRate(out data);
        }

        /// <summary>
        /// The convert source is a plain string. A null or empty string is not intercepted in
        /// either direction and reaches or comes back from Timing as is.
        /// </summary>
        public void GetAIConvSrc(out string data)
        {
            this.Attributes.Timing.GetAIConvSrc(out data);
        }

        public void SetAIConvSrc(string data)
        {
            this.Attributes.Timing.SetAIConvSrc(data);
        }

        public void ResetAIConvSrc()
        {
            this.Attributes.Timing.ResetAIConvSrc();
        }

        /// <summary>
        /// Edge1 values are forwarded as is, so an integer cast to Edge1 that names no defined
        /// member is not rejected at this layer.
        /// </summary>
        public void GetAIConvActiveEdge(out Edge1 data)
        {
            this.Attributes.Timing.GetAIConvActiveEdge(out data);
        }

        public void SetAIConvActiveEdge(Edge1 data)
        {
            this.Attributes.Timing.SetAIConvActiveEdge(data);
        }

        public void ResetAIConvActiveEdge()
        {
            this.Attributes.Timing.ResetAIConvActiveEdge();
        }

        /// <summary>
        /// The divisor is a uint, so negative values cannot be expressed, but zero is still
        /// forwarded. This method performs no division itself.
        /// </summary>
        public void GetAIConvTimebaseDiv(out uint data)
        {
            this.Attributes.Timing.GetAIConvTimebaseDiv(out data);
        }

        public void SetAIConvTimebaseDiv(uint data)
        {
            this.Attributes.Timing.SetAIConvTimebaseDiv(data);
        }

        public void ResetAIConvTimebaseDiv()
        {
            this.Attributes.Timing.ResetAIConvTimebaseDiv();
        }

        /// <summary>
        /// The convert timebase source is an enum here, whereas the convert source above is a
        /// string. Each is forwarded without translation.
        /// </summary>
        public void GetAIConvTimebaseSrc(out MIOAIConvertTbSrc data)
        {
            this.Attributes.Timing.GetAIConvTimebaseSrc(out data);
        }

        public void SetAIConvTimebaseSrc(MIOAIConvertTbSrc data)
        {
            this.Attributes.Timing.SetAIConvTimebaseSrc(data);
        }

        public void ResetAIConvTimebaseSrc()
        {
            this.Attributes.Timing.ResetAIConvTimebaseSrc();
        }

        /// <summary>
        /// The delay units and the delay value below are separate attributes with separate calls.
        /// This class does not convert the stored delay when the units change, so callers that
        /// change both must do so themselves.
        /// </summary>
        public void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
        {
            this.Attributes.Timing.GetDelayFromSampClkDelayUnits(out data);
        }

        public void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data)
        {
            this.Attributes.Timing.SetDelayFromSampClkDelayUnits(data);
        }

        public void ResetDelayFromSampClkDelayUnits()
        {
            this.Attributes.Timing.ResetDelayFromSampClkDelayUnits();
        }

        /// <summary>
        /// The delay is a bare double whose meaning depends on the units attribute above. Nothing
        /// here scales it between units.
        /// </summary>
        public void GetDelayFromSampClkDelay(out double data)
        {
            this.Attributes.Timing.GetDelayFromSampClkDelay(out data);
        }

        public void SetDelayFromSampClkDelay(double data)
        {
            this.Attributes.Timing.SetDelayFromSampClkDelay(data);
        }

        public void ResetDelayFromSampClkDelay()
        {
            this.Attributes.Timing.ResetDelayFromSampClkDelay();
        }

        /// <summary>
        /// The enable flag is an int, not a bool. Any int value is passed down unchanged, and
        /// nothing here narrows it to 0 or 1.
        /// </summary>
        public void GetAIConvDigFltrEnable(out int data)
        {
            this.Attributes.Timing.GetAIConvDigFltrEnable(out data);
        }

        public void SetAIConvDigFltrEnable(int data)
        {
            this.Attributes.Timing.SetAIConvDigFltrEnable(data);
        }

        public void ResetAIConvDigFltrEnable()
        {
            this.Attributes.Timing.ResetAIConvDigFltrEnable();
        }

        /// <summary>
        /// Minimum pulse width for the convert clock's digital filter. This class does not tie it
        /// to the filter enable flag above, so it can be set whether or not filtering is on.
        /// </summary>
        public void GetAIConvDigFltrMinPulseWidth(out double data)
        {
            this.Attributes.Timing.GetAIConvDigFltrMinPulseWidth(out data);
        }

        public void SetAIConvDigFltrMinPulseWidth(double data)
        {
            this.Attributes.Timing.SetAIConvDigFltrMinPulseWidth(data);
        }

        public void ResetAIConvDigFltrMinPulseWidth()
        {
            this.Attributes.Timing.ResetAIConvDigFltrMinPulseWidth();
        }

        /// <summary>
        /// The filter timebase source string and the filter timebase rate below are independent
        /// calls here. Changing one does not update the other at this layer.
        /// </summary>
        public void GetAIConvDigFltrTimebaseSrc(out string data)
        {
            this.Attributes.Timing.GetAIConvDigFltrTimebaseSrc(out data);
        }

        public void SetAIConvDigFltrTimebaseSrc(string data)
        {
            this.Attributes.Timing.SetAIConvDigFltrTimebaseSrc(data);
        }

        public void ResetAIConvDigFltrTimebaseSrc()
        {
            this.Attributes.Timing.ResetAIConvDigFltrTimebaseSrc();
        }

        public void GetAIConvDigFltrTimebaseRate(out double data)
        {
            this.Attributes.Timing.GetAIConvDigFltrTimebaseRate(out data);
        }

        public void SetAIConvDigFltrTimebaseRate(double data)
        {
            this.Attributes.Timing.SetAIConvDigFltrTimebaseRate(data);
        }

        public void ResetAIConvDigFltrTimebaseRate()
        {
            this.Attributes.Timing.ResetAIConvDigFltrTimebaseRate();
        }

        /// <summary>
        /// Another int flag forwarded without interpretation. The convert-clock filter settings
        /// above are not touched by this call.
        /// </summary>
        public void GetAIConvDigSyncEnable(out int data)
        {
            this.Attributes.Timing.GetAIConvDigSyncEnable(out data);
        }

        public void SetAIConvDigSyncEnable(int data)
        {
            this.Attributes.Timing.SetAIConvDigSyncEnable(data);
        }

        public void ResetAIConvDigSyncEnable()
        {
            this.Attributes.Timing.ResetAIConvDigSyncEnable();
        }

        /// <summary>
        /// From here down to the first-sample-clock members, the attributes are task-wide timing
        /// values, still routed through Attributes.Timing in the same one-line pattern.
        /// </summary>
        public void GetMasterTimebaseRate(out double data)
        {
            this.Attributes.Timing.GetMasterTimebaseRate(out data);
        }

        public void SetMasterTimebaseRate(double data)
        {
            this.Attributes.Timing.SetMasterTimebaseRate(data);
        }

        public void ResetMasterTimebaseRate()
        {
            this.Attributes.Timing.ResetMasterTimebaseRate();
        }

        /// <summary>
        /// The master timebase source string is forwarded unvalidated. An unknown terminal name
        /// surfaces only if Timing rejects it.
        /// </summary>
        public void GetMasterTimebaseSrc(out string data)
        {
            this.Attributes.Timing.GetMasterTimebaseSrc(out data);
        }

        public void SetMasterTimebaseSrc(string data)
        {
            this.Attributes.Timing.SetMasterTimebaseSrc(data);
        }

        public void ResetMasterTimebaseSrc()
        {
            this.Attributes.Timing.ResetMasterTimebaseSrc();
        }

        /// <summary>
        /// Reference clock rate and source below are separate attributes. Setting the source does
        /// not alter the rate at this layer.
        /// </summary>
        public void GetRefClkRate(out double data)
        {
            this.Attributes.Timing.GetRefClkRate(out data);
        }

        public void SetRefClkRate(double data)
        {
            this.Attributes.Timing.SetRefClkRate(data);
        }

        public void ResetRefClkRate()
        {
            this.Attributes.Timing.ResetRefClkRate();
        }

        public void GetRefClkSrc(out string data)
        {
            this.Attributes.Timing.GetRefClkSrc(out data);
        }

        public void SetRefClkSrc(string data)
        {
            this.Attributes.Timing.SetRefClkSrc(data);
        }

        public void ResetRefClkSrc()
        {
            this.Attributes.Timing.ResetRefClkSrc();
        }

        /// <summary>
        /// SyncPulseType is forwarded as an enum. The sync pulse members that follow are not reset
        /// or checked here when the type changes.
        /// </summary>
        public void GetSyncPulseType(out SyncPulseType data)
        {
            this.Attributes.Timing.GetSyncPulseType(out data);
        }

        public void SetSyncPulseType(SyncPulseType data)
        {
            this.Attributes.Timing.SetSyncPulseType(data);
        }

        public void ResetSyncPulseType()
        {
            this.Attributes.Timing.ResetSyncPulseType();
        }

        public void GetSyncPulseSrc(out string data)
        {
            this.Attributes.Timing.GetSyncPulseSrc(out data);
        }

        public void SetSyncPulseSrc(string data)
        {
            this.Attributes.Timing.SetSyncPulseSrc(data);
        }

        public void ResetSyncPulseSrc()
        {
            this.Attributes.Timing.ResetSyncPulseSrc();
        }

        /// <summary>
        /// The DateTime is passed through as is. No time zone, Kind or timescale conversion happens
        /// here; the timescale is a separate attribute set below.
        /// </summary>
        public void GetSyncPulseTimeWhen(out DateTime data)
        {
            this.Attributes.Timing.GetSyncPulseTimeWhen(out data);
        }

        public void SetSyncPulseTimeWhen(DateTime data)
        {
            this.Attributes.Timing.SetSyncPulseTimeWhen(data);
        }

        public void ResetSyncPulseTimeWhen()
        {
            this.Attributes.Timing.ResetSyncPulseTimeWhen();
        }

        /// <summary>
        /// Timescale2 selects how the sync pulse time above is interpreted. This proxy does not
        /// reinterpret the stored time when it changes.
        /// </summary>
        public void GetSyncPulseTimeTimescale(out Timescale2 data)
        {
            this.Attributes.Timing.GetSyncPulseTimeTimescale(out data);
        }

        public void SetSyncPulseTimeTimescale(Timescale2 data)
        {
            this.Attributes.Timing.SetSyncPulseTimeTimescale(data);
        }

        public void ResetSyncPulseTimeTimescale()
        {
            this.Attributes.Timing.ResetSyncPulseTimeTimescale();
        }

        /// <summary>
        /// Only a getter is declared for the sync time, so this value is read-only through this
        /// proxy.
        /// </summary>
        public void GetSyncPulseSyncTime(out double data)
        {
            this.Attributes.Timing.GetSyncPulseSyncTime(out data);
        }

        /// <summary>
        /// The minimum delay is a double forwarded without a bounds check.
        /// </summary>
        public void GetSyncPulseMinDelayToStart(out double data)
        {
            this.Attributes.Timing.GetSyncPulseMinDelayToStart(out data);
        }

        public void SetSyncPulseMinDelayToStart(double data)
        {
            this.Attributes.Timing.SetSyncPulseMinDelayToStart(data);
        }

        public void ResetSyncPulseMinDelayToStart()
        {
            this.Attributes.Timing.ResetSyncPulseMinDelayToStart();
        }

        /// <summary>
        /// Read-only through this proxy; no Set or Reset is declared for the reset time.
        /// </summary>
        public void GetSyncPulseResetTime(out double data)
        {
            this.Attributes.Timing.GetSyncPulseResetTime(out data);
        }

        /// <summary>
        /// The reset delay has the full Get/Set/Reset trio, unlike the reset time just above it.
        /// </summary>
        public void GetSyncPulseResetDelay(out double data)
        {
            this.Attributes.Timing.GetSyncPulseResetDelay(out data);
        }

        public void SetSyncPulseResetDelay(double data)
        {
            this.Attributes.Timing.SetSyncPulseResetDelay(data);
        }

        public void ResetSyncPulseResetDelay()
        {
            this.Attributes.Timing.ResetSyncPulseResetDelay();
        }

        /// <summary>
        /// The sync pulse terminal is exposed only as a getter here.
        /// </summary>
        public void GetSyncPulseTerm(out string data)
        {
            this.Attributes.Timing.GetSyncPulseTerm(out data);
        }

        /// <summary>
        /// The interval is a uint, so zero is the smallest value that can be forwarded. Whether
        /// zero is accepted is up to Timing.
        /// </summary>
        public void GetSyncClkInterval(out uint data)
        {
            this.Attributes.Timing.GetSyncClkInterval(out data);
        }

        public void SetSyncClkInterval(uint data)
        {
            this.Attributes.Timing.SetSyncClkInterval(data);
        }

        public void ResetSyncClkInterval()
        {
            this.Attributes.Timing.ResetSyncClkInterval();
        }

        /// <summary>
        /// The timing engine index is a uint forwarded as is. This class does not check it against
        /// any device limit.
        /// </summary>
        public void GetSampTimingEngine(out uint data)
        {
            this.Attributes.Timing.GetSampTimingEngine(out data);
        }

        public void SetSampTimingEngine(uint data)
        {
            this.Attributes.Timing.SetSampTimingEngine(data);
        }

        public void ResetSampTimingEngine()
        {
            this.Attributes.Timing.ResetSampTimingEngine();
        }

        /// <summary>
        /// The enable flag is an int again, forwarded without interpretation. The timestamp
        /// timescale and value that follow are separate attributes.
        /// </summary>
        public void GetFirstSampTimestampEnable(out int data)
        {
            this.Attributes.Timing.GetFirstSampTimestampEnable(out data);
        }

        public void SetFirstSampTimestampEnable(int data)
        {
            this.Attributes.Timing.SetFirstSampTimestampEnable(data);
        }

        public void ResetFirstSampTimestampEnable()
        {
            this.Attributes.Timing.ResetFirstSampTimestampEnable();
        }

        /// <summary>
        /// Sets the timescale for first-sample timestamps. It is kept apart from the
        /// first-sample-clock timescale further down, and each has its own calls.
        /// </summary>
        public void GetFirstSampTimestampTimescale(out Timescale2 data)
        {
            this.Attributes.Timing.GetFirstSampTimestampTimescale(out data);
        }

        public void SetFirstSampTimestampTimescale(Timescale2 data)
        {
            this.Attributes.Timing.SetFirstSampTimestampTimescale(data);
        }

        public void ResetFirstSampTimestampTimescale()
        {
            this.Attributes.Timing.ResetFirstSampTimestampTimescale();
        }

        /// <summary>
        /// The timestamp value has only a getter here. The DateTime comes back exactly as Timing
        /// produces it.
        /// </summary>
        public void GetFirstSampTimestampVal(out DateTime data)
        {
            this.Attributes.Timing.GetFirstSampTimestampVal(out data);
        }

        /// <summary>
        /// The first sample clock time is a DateTime forwarded without conversion. Its
        /// interpretation depends on the timescale attribute below, which must be set through its
        /// own call.
        /// </summary>
        public void GetFirstSampClkWhen(out DateTime data)
        {
            this.Attributes.Timing.GetFirstSampClkWhen(out data);
        }

        public void SetFirstSampClkWhen(DateTime data)
        {
            this.Attributes.Timing.SetFirstSampClkWhen(data);
        }

        public void ResetFirstSampClkWhen()
        {
            this.Attributes.Timing.ResetFirstSampClkWhen();
        }

        /// <summary>
        /// Setting this timescale does not rewrite the DateTime stored through SetFirstSampClkWhen;
        /// the two are independent calls at this layer.
        /// </summary>
        public void GetFirstSampClkTimescale(out Timescale2 data)
        {
            this.Attributes.Timing.GetFirstSampClkTimescale(out data);
        }

        public void SetFirstSampClkTimescale(Timescale2 data)
        {
            this.Attributes.Timing.SetFirstSampClkTimescale(data);
        }

        public void ResetFirstSampClkTimescale()
        {
            this.Attributes.Timing.ResetFirstSampClkTimescale();
        }

        /// <summary>
        /// The offset is a double forwarded without a bounds check. It is the last attribute routed
        /// to Attributes.Timing; the members after it use Attributes.Trigger.
        /// </summary>
        public void GetFirstSampClkOffset(out double data)
        {
            this.Attributes.Timing.GetFirstSampClkOffset(out data);
        }

        public void SetFirstSampClkOffset(double data)
        {
            this.Attributes.Timing.SetFirstSampClkOffset(data);
        }

        public void ResetFirstSampClkOffset()
        {
            this.Attributes.Timing.ResetFirstSampClkOffset();
        }

        /// <summary>
        /// From here on, calls go to Attributes.Trigger. The trigger type is forwarded on its own,
        /// and the edge, pattern and window attributes below are neither reset nor checked here
        /// when it changes.
        /// </summary>
        public void GetStartTrigType(out TriggerType10 data)
        {
            this.Attributes.Trigger.GetStartTrigType(out data);
        }

        public void SetStartTrigType(TriggerType10 data)
        {
            this.Attributes.Trigger.SetStartTrigType(data);
        }

        public void ResetStartTrigType()
        {
            this.Attributes.Trigger.ResetStartTrigType();
        }

        /// <summary>
        /// The start trigger terminal is exposed only as a getter.
        /// </summary>
        public void GetStartTrigTerm(out string data)
        {
            this.Attributes.Trigger.GetStartTrigTerm(out data);
        }

        /// <summary>
        /// Digital edge start trigger source. Like the other terminal strings, it is not parsed or
        /// validated before it reaches Trigger.
        /// </summary>
        public void GetDigEdgeStartTrigSrc(out string data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigSrc(out data);
        }

        public void SetDigEdgeStartTrigSrc(string data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigSrc(data);
        }

        public void ResetDigEdgeStartTrigSrc()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigSrc();
        }

        /// <summary>
        /// Edge1 is the same enum type used for the convert clock edge above, but it is a separate
        /// attribute routed to Trigger instead of Timing.
        /// </summary>
        public void GetDigEdgeStartTrigEdge(out Edge1 data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigEdge(out data);
        }

        public void SetDigEdgeStartTrigEdge(Edge1 data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigEdge(data);
        }

        public void ResetDigEdgeStartTrigEdge()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigEdge();
        }

        /// <summary>
        /// The digital filter members for the digital edge trigger mirror the convert clock filter
        /// group above. They form a distinct set of attributes and do not affect that group.
        /// </summary>
        public void GetDigEdgeStartTrigDigFltrEnable(out int data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigDigFltrEnable(out data);
        }

        public void SetDigEdgeStartTrigDigFltrEnable(int data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigDigFltrEnable(data);
        }

        public void ResetDigEdgeStartTrigDigFltrEnable()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigDigFltrEnable();
        }

        /// <summary>
        /// The pulse width is a double forwarded unchecked. It is not tied here to the enable flag
        /// above.
        /// </summary>
        public void GetDigEdgeStartTrigDigFltrMinPulseWidth(out double data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigDigFltrMinPulseWidth(out data);
        }

        public void SetDigEdgeStartTrigDigFltrMinPulseWidth(double data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigDigFltrMinPulseWidth(data);
        }

        public void ResetDigEdgeStartTrigDigFltrMinPulseWidth()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigDigFltrMinPulseWidth();
        }

        public void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigDigFltrTimebaseSrc(out data);
        }

        public void SetDigEdgeStartTrigDigFltrTimebaseSrc(string data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigDigFltrTimebaseSrc(data);
        }

        public void ResetDigEdgeStartTrigDigFltrTimebaseSrc()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigDigFltrTimebaseSrc();
        }

        /// <summary>
        /// The filter timebase rate is independent of the timebase source set above at this layer.
        /// </summary>
        public void GetDigEdgeStartTrigDigFltrTimebaseRate(out double data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigDigFltrTimebaseRate(out data);
        }

        public void SetDigEdgeStartTrigDigFltrTimebaseRate(double data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigDigFltrTimebaseRate(data);
        }

        public void ResetDigEdgeStartTrigDigFltrTimebaseRate()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigDigFltrTimebaseRate();
        }

        /// <summary>
        /// An int flag forwarded without narrowing to 0 or 1.
        /// </summary>
        public void GetDigEdgeStartTrigDigSyncEnable(out int data)
        {
            this.Attributes.Trigger.GetDigEdgeStartTrigDigSyncEnable(out data);
        }

        public void SetDigEdgeStartTrigDigSyncEnable(int data)
        {
            this.Attributes.Trigger.SetDigEdgeStartTrigDigSyncEnable(data);
        }

        public void ResetDigEdgeStartTrigDigSyncEnable()
        {
            this.Attributes.Trigger.ResetDigEdgeStartTrigDigSyncEnable();
        }

        /// <summary>
        /// The digital pattern trigger's source lines and pattern below are both plain strings.
        /// This class does not check that the pattern's length matches the number of lines in the
        /// source.
        /// </summary>
        public void GetDigPatternStartTrigSrc(out string data)
        {
            this.Attributes.Trigger.GetDigPatternStartTrigSrc(out data);
        }

        public void SetDigPatternStartTrigSrc(string data)
        {
            this.Attributes.Trigger.SetDigPatternStartTrigSrc(data);
        }

        public void ResetDigPatternStartTrigSrc()
        {
            this.Attributes.Trigger.ResetDigPatternStartTrigSrc();
        }

        /// <summary>
        /// The pattern string is forwarded unparsed, so a malformed pattern is rejected, if at all,
        /// by Trigger.
        /// </summary>
        public void GetDigPatternStartTrigPattern(out string data)
        {
            this.Attributes.Trigger.GetDigPatternStartTrigPattern(out data);
        }

        public void SetDigPatternStartTrigPattern(string data)
        {
            this.Attributes.Trigger.SetDigPatternStartTrigPattern(data);
        }

        public void ResetDigPatternStartTrigPattern()
        {
            this.Attributes.Trigger.ResetDigPatternStartTrigPattern();
        }

        /// <summary>
        /// DigitalPatternCondition1 chooses when the pattern fires. It is forwarded as an enum
        /// value without a range check.
        /// </summary>
        public void GetDigPatternStartTrigWhen(out DigitalPatternCondition1 data)
        {
            this.Attributes.Trigger.GetDigPatternStartTrigWhen(out data);
        }

        public void SetDigPatternStartTrigWhen(DigitalPatternCondition1 data)
        {
            this.Attributes.Trigger.SetDigPatternStartTrigWhen(data);
        }

        public void ResetDigPatternStartTrigWhen()
        {
            this.Attributes.Trigger.ResetDigPatternStartTrigWhen();
        }

        /// <summary>
        /// Analog edge start trigger attributes follow. The source, slope, level, hysteresis and
        /// coupling are each separate calls, and none of them updates another here.
        /// </summary>
        public void GetAnlgEdgeStartTrigSrc(out string data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigSrc(out data);
        }

        public void SetAnlgEdgeStartTrigSrc(string data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigSrc(data);
        }

        public void ResetAnlgEdgeStartTrigSrc()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigSrc();
        }

        public void GetAnlgEdgeStartTrigSlope(out Slope1 data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigSlope(out data);
        }

        public void SetAnlgEdgeStartTrigSlope(Slope1 data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigSlope(data);
        }

        public void ResetAnlgEdgeStartTrigSlope()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigSlope();
        }

        /// <summary>
        /// The level is a double forwarded without checking it against any input range.
        /// </summary>
        public void GetAnlgEdgeStartTrigLvl(out double data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigLvl(out data);
        }

        public void SetAnlgEdgeStartTrigLvl(double data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigLvl(data);
        }

        public void ResetAnlgEdgeStartTrigLvl()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigLvl();
        }

        /// <summary>
        /// The hysteresis is passed as given, so a negative value is not rejected at this layer.
        /// </summary>
        public void GetAnlgEdgeStartTrigHyst(out double data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigHyst(out data);
        }

        public void SetAnlgEdgeStartTrigHyst(double data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigHyst(data);
        }

        public void ResetAnlgEdgeStartTrigHyst()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigHyst();
        }

        /// <summary>
        /// Coupling2 is forwarded as an enum, and the same type is reused in array form by the
        /// multi-edge members below.
        /// </summary>
        public void GetAnlgEdgeStartTrigCoupling(out Coupling2 data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigCoupling(out data);
        }

        public void SetAnlgEdgeStartTrigCoupling(Coupling2 data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigCoupling(data);
        }

        public void ResetAnlgEdgeStartTrigCoupling()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigCoupling();
        }

        /// <summary>
        /// The analog edge trigger has its own digital filter group, separate from the digital edge
        /// trigger's filter members above.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigFltrEnable(out int data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigDigFltrEnable(out data);
        }

        public void SetAnlgEdgeStartTrigDigFltrEnable(int data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigDigFltrEnable(data);
        }

        public void ResetAnlgEdgeStartTrigDigFltrEnable()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigDigFltrEnable();
        }

        public void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out data);
        }

        public void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigDigFltrMinPulseWidth(data);
        }

        public void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigDigFltrMinPulseWidth();
        }

        public void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out data);
        }

        public void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigDigFltrTimebaseSrc(data);
        }

        public void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigDigFltrTimebaseSrc();
        }

        public void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigDigFltrTimebaseRate(out data);
        }

        public void SetAnlgEdgeStartTrigDigFltrTimebaseRate(double data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigDigFltrTimebaseRate(data);
        }

        public void ResetAnlgEdgeStartTrigDigFltrTimebaseRate()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigDigFltrTimebaseRate();
        }

        public void GetAnlgEdgeStartTrigDigSyncEnable(out int data)
        {
            this.Attributes.Trigger.GetAnlgEdgeStartTrigDigSyncEnable(out data);
        }

        public void SetAnlgEdgeStartTrigDigSyncEnable(int data)
        {
            this.Attributes.Trigger.SetAnlgEdgeStartTrigDigSyncEnable(data);
        }

        public void ResetAnlgEdgeStartTrigDigSyncEnable()
        {
            this.Attributes.Trigger.ResetAnlgEdgeStartTrigDigSyncEnable();
        }

        /// <summary>
        /// The multi-edge sources come as one string, while the slopes, levels, hysteresis values
        /// and couplings below are arrays. This class does not check that the array lengths agree
        /// with each other or with the number of sources.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigSrcs(out string data)
        {
            this.Attributes.Trigger.GetAnlgMultiEdgeStartTrigSrcs(out data);
        }

        public void SetAnlgMultiEdgeStartTrigSrcs(string data)
        {
            this.Attributes.Trigger.SetAnlgMultiEdgeStartTrigSrcs(data);
        }

        public void ResetAnlgMultiEdgeStartTrigSrcs()
        {
            this.Attributes.Trigger.ResetAnlgMultiEdgeStartTrigSrcs();
        }

        /// <summary>
        /// The out array is whatever Trigger assigns. It is handed back without a copy or a null
        /// check.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data)
        {
            this.Attributes.Trigger.GetAnlgMultiEdgeStartTrigSlopes(out data);
        }

        /// <summary>
        /// The array reference is passed on as is, without a copy, so a null or empty array reaches
        /// Trigger unchanged.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data)
        {
            this.Attributes.Trigger.SetAnlgMultiEdgeStartTrigSlopes(data);
        }

        public void ResetAnlgMultiEdgeStartTrigSlopes()
        {
            this.Attributes.Trigger.ResetAnlgMultiEdgeStartTrigSlopes();
        }

        public void GetAnlgMultiEdgeStartTrigLvls(out double[] data)
        {
            this.Attributes.Trigger.GetAnlgMultiEdgeStartTrigLvls(out data);
        }

        /// <summary>
        /// The levels array is forwarded by reference with no length check against the slopes
        /// array.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigLvls(double[] data)
        {
            this.Attributes.Trigger.SetAnlgMultiEdgeStartTrigLvls(data);
        }

        public void ResetAnlgMultiEdgeStartTrigLvls()
        {
            this.Attributes.Trigger.ResetAnlgMultiEdgeStartTrigLvls();
        }

        public void GetAnlgMultiEdgeStartTrigHysts(out double[] data)
        {
            this.Attributes.Trigger.GetAnlgMultiEdgeStartTrigHysts(out data);
        }

        /// <summary>
        /// The hysteresis array follows the same pass-through rule: same reference, no length or
        /// null check here.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigHysts(double[] data)
        {
            this.Attributes.Trigger.SetAnlgMultiEdgeStartTrigHysts(data);
        }

        public void ResetAnlgMultiEdgeStartTrigHysts()
        {
            this.Attributes.Trigger.ResetAnlgMultiEdgeStartTrigHysts();
        }

        public void GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data)
        {
            this.Attributes.Trigger.GetAnlgMultiEdgeStartTrigCouplings(out data);
        }

        /// <summary>
        /// Couplings are forwarded as a Coupling2 array. Each element's validity is left to
        /// Trigger.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data)
        {
            this.Attributes.Trigger.SetAnlgMultiEdgeStartTrigCouplings(data);
        }

        public void ResetAnlgMultiEdgeStartTrigCouplings()
        {
            this.Attributes.Trigger.ResetAnlgMultiEdgeStartTrigCouplings();
        }

        /// <summary>
        /// Analog window start trigger members follow, again as separate forwarding calls routed
        /// through Attributes.Trigger.
        /// </summary>
        public void GetAnlgWinStartTrigSrc(out string data)
        {
            this.Attributes.Trigger.GetAnlgWinStartTrigSrc(out data);
        }

        public void SetAnlgWinStartTrigSrc(string data)
        {
            this.Attributes.Trigger.SetAnlgWinStartTrigSrc(data);
        }

        public void ResetAnlgWinStartTrigSrc()
        {
            this.Attributes.Trigger.ResetAnlgWinStartTrigSrc();
        }

        /// <summary>
        /// Only a getter is declared for the window condition, so through this proxy the condition
        /// can be read but not set or reset.
        /// </summary>
        public void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data)
        {
            this.Attributes.Trigger.GetAnlgWinStartTrigWhen(out data);
        }
    }
}
