/*
 * Implements part of IDaqTask by routing each interface call to a public delegate property of the
 * same name, so a test can script each digital-output and counter-input attribute call by
 * assigning a lambda. Each explicit interface method reads its property and calls it with
 * ?.Invoke, passing the channel string and, for setters, the value unchanged. When a property is
 * null the call does nothing: set and reset calls return silently, and get calls return the
 * default of their output type, which each getter assigns before invoking. No state is kept
 * between calls apart from the delegates, so behavior changes only when a test reassigns a
 * property.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Each delegate property is an auto-property with a public setter. Assigning null at any
        /// time turns the matching interface call back into a no-op, and assigning a new delegate
        /// replaces the earlier behavior for all later calls.
        /// </summary>
        public ResetDOLogicFamilyDelegate ResetDOLogicFamily { get; set; }
        /// <summary>
        /// This getter delegate takes an out parameter, so a lambda assigned here must write its
        /// output on every path. For example, (string c, out double d) =&gt; d = 0.5 makes the
        /// interface getter report 0.5 for every channel.
        /// </summary>
        public GetDOOvercurrentLimitDelegate GetDOOvercurrentLimit { get; set; }
        public SetDOOvercurrentLimitDelegate SetDOOvercurrentLimit { get; set; }
        public ResetDOOvercurrentLimitDelegate ResetDOOvercurrentLimit { get; set; }
        /// <summary>
        /// If several handlers are combined with += on a delegate that has an out parameter, C#
        /// runs them in order and the caller receives the value written by the last one. Combining
        /// getters therefore only makes sense when that order is intended.
        /// </summary>
        public GetDOOvercurrentAutoReenableDelegate GetDOOvercurrentAutoReenable { get; set; }
        public SetDOOvercurrentAutoReenableDelegate SetDOOvercurrentAutoReenable { get; set; }
        public ResetDOOvercurrentAutoReenableDelegate ResetDOOvercurrentAutoReenable { get; set; }
        public GetDOOvercurrentReenablePeriodDelegate GetDOOvercurrentReenablePeriod { get; set; }
        public SetDOOvercurrentReenablePeriodDelegate SetDOOvercurrentReenablePeriod { get; set; }
        public ResetDOOvercurrentReenablePeriodDelegate ResetDOOvercurrentReenablePeriod { get; set; }
        public GetDOUseOnlyOnBrdMemDelegate GetDOUseOnlyOnBrdMem { get; set; }
        public SetDOUseOnlyOnBrdMemDelegate SetDOUseOnlyOnBrdMem { get; set; }
        public ResetDOUseOnlyOnBrdMemDelegate ResetDOUseOnlyOnBrdMem { get; set; }
        /// <summary>
        /// Enum-typed delegates such as this one receive and return enum values exactly as given.
        /// Nothing here maps or range-checks them, so a numeric value that names no enum member
        /// still passes through unchanged.
        /// </summary>
        public GetDODataXferMechDelegate GetDODataXferMech { get; set; }
        public SetDODataXferMechDelegate SetDODataXferMech { get; set; }
        public ResetDODataXferMechDelegate ResetDODataXferMech { get; set; }
        public GetDODataXferReqCondDelegate GetDODataXferReqCond { get; set; }
        public SetDODataXferReqCondDelegate SetDODataXferReqCond { get; set; }
        public ResetDODataXferReqCondDelegate ResetDODataXferReqCond { get; set; }
        public GetDOUsbXferReqSizeDelegate GetDOUsbXferReqSize { get; set; }
        public SetDOUsbXferReqSizeDelegate SetDOUsbXferReqSize { get; set; }
        public ResetDOUsbXferReqSizeDelegate ResetDOUsbXferReqSize { get; set; }
        public GetDOUsbXferReqCountDelegate GetDOUsbXferReqCount { get; set; }
        public SetDOUsbXferReqCountDelegate SetDOUsbXferReqCount { get; set; }
        public ResetDOUsbXferReqCountDelegate ResetDOUsbXferReqCount { get; set; }
        public GetDOMemMapEnableDelegate GetDOMemMapEnable { get; set; }
        public SetDOMemMapEnableDelegate SetDOMemMapEnable { get; set; }
        public ResetDOMemMapEnableDelegate ResetDOMemMapEnable { get; set; }
        public GetDOGenerateOnDelegate GetDOGenerateOn { get; set; }
        public SetDOGenerateOnDelegate SetDOGenerateOn { get; set; }
        public ResetDOGenerateOnDelegate ResetDOGenerateOn { get; set; }
        /// <summary>
        /// The counter-input properties follow the same get, set and reset triples as the
        /// digital-output properties above. Each property drives exactly one interface method of
        /// the same name.
        /// </summary>
        public GetCIMaxDelegate GetCIMax { get; set; }
        public SetCIMaxDelegate SetCIMax { get; set; }
        public ResetCIMaxDelegate ResetCIMax { get; set; }
        public GetCIMinDelegate GetCIMin { get; set; }
        public SetCIMinDelegate SetCIMin { get; set; }
        public ResetCIMinDelegate ResetCIMin { get; set; }
        /// <summary>
        /// String-valued properties pass the text to and from the delegate as given. The class
        /// never inspects, trims or validates it.
        /// </summary>
        public GetCICustomScaleNameDelegate GetCICustomScaleName { get; set; }
        public SetCICustomScaleNameDelegate SetCICustomScaleName { get; set; }
        public ResetCICustomScaleNameDelegate ResetCICustomScaleName { get; set; }
        public GetCIMeasTypeDelegate GetCIMeasType { get; set; }
        public GetCIFreqUnitsDelegate GetCIFreqUnits { get; set; }
        public SetCIFreqUnitsDelegate SetCIFreqUnits { get; set; }
        public ResetCIFreqUnitsDelegate ResetCIFreqUnits { get; set; }
        public GetCIFreqTermDelegate GetCIFreqTerm { get; set; }
        public SetCIFreqTermDelegate SetCIFreqTerm { get; set; }
        public ResetCIFreqTermDelegate ResetCIFreqTerm { get; set; }
        public GetCIFreqTermCfgDelegate GetCIFreqTermCfg { get; set; }
        public SetCIFreqTermCfgDelegate SetCIFreqTermCfg { get; set; }
        public ResetCIFreqTermCfgDelegate ResetCIFreqTermCfg { get; set; }
        /// <summary>
        /// The logic-level behavior, digital filter and sync properties that follow are independent
        /// of one another. Scripting a filter-enable getter, for instance, has no effect on what
        /// the pulse-width or timebase getters return.
        /// </summary>
        public GetCIFreqLogicLvlBehaviorDelegate GetCIFreqLogicLvlBehavior { get; set; }
        public SetCIFreqLogicLvlBehaviorDelegate SetCIFreqLogicLvlBehavior { get; set; }
        public ResetCIFreqLogicLvlBehaviorDelegate ResetCIFreqLogicLvlBehavior { get; set; }
        public GetCIFreqDigFltrEnableDelegate GetCIFreqDigFltrEnable { get; set; }
        public SetCIFreqDigFltrEnableDelegate SetCIFreqDigFltrEnable { get; set; }
        public ResetCIFreqDigFltrEnableDelegate ResetCIFreqDigFltrEnable { get; set; }
        public GetCIFreqDigFltrMinPulseWidthDelegate GetCIFreqDigFltrMinPulseWidth { get; set; }
        public SetCIFreqDigFltrMinPulseWidthDelegate SetCIFreqDigFltrMinPulseWidth { get; set; }
        public ResetCIFreqDigFltrMinPulseWidthDelegate ResetCIFreqDigFltrMinPulseWidth { get; set; }
        public GetCIFreqDigFltrTimebaseSrcDelegate GetCIFreqDigFltrTimebaseSrc { get; set; }
        public SetCIFreqDigFltrTimebaseSrcDelegate SetCIFreqDigFltrTimebaseSrc { get; set; }
        public ResetCIFreqDigFltrTimebaseSrcDelegate ResetCIFreqDigFltrTimebaseSrc { get; set; }
        public GetCIFreqDigFltrTimebaseRateDelegate GetCIFreqDigFltrTimebaseRate { get; set; }
        public SetCIFreqDigFltrTimebaseRateDelegate SetCIFreqDigFltrTimebaseRate { get; set; }
        public ResetCIFreqDigFltrTimebaseRateDelegate ResetCIFreqDigFltrTimebaseRate { get; set; }
        public GetCIFreqDigSyncEnableDelegate GetCIFreqDigSyncEnable { get; set; }
        public SetCIFreqDigSyncEnableDelegate SetCIFreqDigSyncEnable { get; set; }
        public ResetCIFreqDigSyncEnableDelegate ResetCIFreqDigSyncEnable { get; set; }
        public GetCIFreqStartingEdgeDelegate GetCIFreqStartingEdge { get; set; }
        public SetCIFreqStartingEdgeDelegate SetCIFreqStartingEdge { get; set; }
        public ResetCIFreqStartingEdgeDelegate ResetCIFreqStartingEdge { get; set; }
        public GetCIFreqMeasMethDelegate GetCIFreqMeasMeth { get; set; }
        public SetCIFreqMeasMethDelegate SetCIFreqMeasMeth { get; set; }
        public ResetCIFreqMeasMethDelegate ResetCIFreqMeasMeth { get; set; }
        public GetCIFreqEnableAveragingDelegate GetCIFreqEnableAveraging { get; set; }
        public SetCIFreqEnableAveragingDelegate SetCIFreqEnableAveraging { get; set; }
        public ResetCIFreqEnableAveragingDelegate ResetCIFreqEnableAveraging { get; set; }
        public GetCIFreqMeasTimeDelegate GetCIFreqMeasTime { get; set; }
        public SetCIFreqMeasTimeDelegate SetCIFreqMeasTime { get; set; }
        public ResetCIFreqMeasTimeDelegate ResetCIFreqMeasTime { get; set; }
        public GetCIFreqDivDelegate GetCIFreqDiv { get; set; }
        public SetCIFreqDivDelegate SetCIFreqDiv { get; set; }
        public ResetCIFreqDivDelegate ResetCIFreqDiv { get; set; }
        /// <summary>
        /// Period properties are separate from the frequency properties even where the attribute
        /// types match. A test that checks period setup must assign these delegates itself.
        /// </summary>
        public GetCIPeriodUnitsDelegate GetCIPeriodUnits { get; set; }
        public SetCIPeriodUnitsDelegate SetCIPeriodUnits { get; set; }
        public ResetCIPeriodUnitsDelegate ResetCIPeriodUnits { get; set; }
        public GetCIPeriodTermDelegate GetCIPeriodTerm { get; set; }
        public SetCIPeriodTermDelegate SetCIPeriodTerm { get; set; }
        public ResetCIPeriodTermDelegate ResetCIPeriodTerm { get; set; }
        public GetCIPeriodTermCfgDelegate GetCIPeriodTermCfg { get; set; }
        public SetCIPeriodTermCfgDelegate SetCIPeriodTermCfg { get; set; }

        /// <summary>
        /// Because the implementation is explicit, this interface method can share the name
        /// ResetDOLogicFamily with the property. Through a DaqTask-typed variable the name resolves
        /// to the property, so code must call through an IDaqTask reference to reach this method.
        /// </summary>
        void IDaqTask.ResetDOLogicFamily(string channel)
        {
            // The null-conditional call reads the property once, so another thread clearing it
            // between the check and the call cannot raise a NullReferenceException. An exception
            // thrown by the assigned delegate is not caught and reaches the caller directly.
            ResetDOLogicFamily?.Invoke(channel);
        }

        /// <summary>
        /// Each getter follows the same two steps: preset the output to its type's default, then
        /// let an optional delegate overwrite it.
        /// </summary>
        void IDaqTask.GetDOOvercurrentLimit(string channel, out double data)
        {
            // C# requires an out parameter to be assigned before the method returns. Without this
            // line the null-delegate path would leave data unassigned and the method would not
            // compile. With it, an unset delegate yields 0.0.
            data = default(double);
            // When the delegate is set, its own out assignment replaces the preset. The caller
            // therefore sees whatever the lambda wrote, not the default.
            GetDOOvercurrentLimit?.Invoke(channel, out data);
        }

        /// <summary>
        /// Setters forward the channel and value and report nothing back. The only way to observe a
        /// set call is for the assigned lambda to capture its arguments, for example storing 1.5
        /// and the channel string in local variables for a later assertion.
        /// </summary>
        void IDaqTask.SetDOOvercurrentLimit(string channel, double data)
        {
            SetDOOvercurrentLimit?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOOvercurrentLimit(string channel)
        {
            ResetDOOvercurrentLimit?.Invoke(channel);
        }

        /// <summary>
        /// Attributes typed as int are passed through as raw integers. A delegate that writes 2 or
        /// -1 is returned as written, with no normalization to 0 or 1.
        /// </summary>
        void IDaqTask.GetDOOvercurrentAutoReenable(string channel, out int data)
        {
            data = default(int);
            GetDOOvercurrentAutoReenable?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOOvercurrentAutoReenable(string channel, int data)
        {
            SetDOOvercurrentAutoReenable?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOOvercurrentAutoReenable(string channel)
        {
            ResetDOOvercurrentAutoReenable?.Invoke(channel);
        }

        void IDaqTask.GetDOOvercurrentReenablePeriod(string channel, out double data)
        {
            data = default(double);
            GetDOOvercurrentReenablePeriod?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOOvercurrentReenablePeriod(string channel, double data)
        {
            SetDOOvercurrentReenablePeriod?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOOvercurrentReenablePeriod(string channel)
        {
            ResetDOOvercurrentReenablePeriod?.Invoke(channel);
        }

        /// <summary>
        /// An unset getter reports 0 for this int attribute. The caller cannot tell that apart from
        /// a delegate that deliberately wrote 0.
        /// </summary>
        void IDaqTask.GetDOUseOnlyOnBrdMem(string channel, out int data)
        {
            data = default(int);
            GetDOUseOnlyOnBrdMem?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOUseOnlyOnBrdMem(string channel, int data)
        {
            SetDOUseOnlyOnBrdMem?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOUseOnlyOnBrdMem(string channel)
        {
            ResetDOUseOnlyOnBrdMem?.Invoke(channel);
        }

        void IDaqTask.GetDODataXferMech(string channel, out DataTransferMechanism data)
        {
            // default(DataTransferMechanism) is the enum value with numeric value 0, whether or
            // not a member is named for it. An unset getter returns that value instead of
            // throwing.
            data = default(DataTransferMechanism);
            GetDODataXferMech?.Invoke(channel, out data);
        }

        void IDaqTask.SetDODataXferMech(string channel, DataTransferMechanism data)
        {
            SetDODataXferMech?.Invoke(channel, data);
        }

        void IDaqTask.ResetDODataXferMech(string channel)
        {
            ResetDODataXferMech?.Invoke(channel);
        }

        void IDaqTask.GetDODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            data = default(OutputDataTransferCondition);
            GetDODataXferReqCond?.Invoke(channel, out data);
        }

        void IDaqTask.SetDODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            SetDODataXferReqCond?.Invoke(channel, data);
        }

        void IDaqTask.ResetDODataXferReqCond(string channel)
        {
            ResetDODataXferReqCond?.Invoke(channel);
        }

        /// <summary>
        /// Unsigned size and count getters return 0 when unset. A delegate that writes
        /// uint.MaxValue is handed back as is, because no arithmetic is done on the value here.
        /// </summary>
        void IDaqTask.GetDOUsbXferReqSize(string channel, out uint data)
        {
            data = default(uint);
            GetDOUsbXferReqSize?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOUsbXferReqSize(string channel, uint data)
        {
            SetDOUsbXferReqSize?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOUsbXferReqSize(string channel)
        {
            ResetDOUsbXferReqSize?.Invoke(channel);
        }

        void IDaqTask.GetDOUsbXferReqCount(string channel, out uint data)
        {
            data = default(uint);
            GetDOUsbXferReqCount?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOUsbXferReqCount(string channel, uint data)
        {
            SetDOUsbXferReqCount?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOUsbXferReqCount(string channel)
        {
            ResetDOUsbXferReqCount?.Invoke(channel);
        }

        void IDaqTask.GetDOMemMapEnable(string channel, out int data)
        {
            data = default(int);
            GetDOMemMapEnable?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOMemMapEnable(string channel, int data)
        {
            SetDOMemMapEnable?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOMemMapEnable(string channel)
        {
            ResetDOMemMapEnable?.Invoke(channel);
        }

        /// <summary>
        /// The edge-selection getter follows the preset-then-invoke rule, so an unset delegate
        /// yields the zero-valued SampleClockActiveOrInactiveEdgeSelection rather than a value the
        /// test chose.
        /// </summary>
        void IDaqTask.GetDOGenerateOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            GetDOGenerateOn?.Invoke(channel, out data);
        }

        void IDaqTask.SetDOGenerateOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            SetDOGenerateOn?.Invoke(channel, data);
        }

        void IDaqTask.ResetDOGenerateOn(string channel)
        {
            ResetDOGenerateOn?.Invoke(channel);
        }

        /// <summary>
        /// GetCIMax and GetCIMin are independent delegates, so this class does not keep the minimum
        /// below the maximum. A test can return a minimum of 10.0 and a maximum of 5.0, and both
        /// values reach the caller unchanged.
        /// </summary>
        void IDaqTask.GetCIMax(string channel, out double data)
        {
            data = default(double);
            GetCIMax?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIMax(string channel, double data)
        {
            SetCIMax?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIMax(string channel)
        {
            ResetCIMax?.Invoke(channel);
        }

        void IDaqTask.GetCIMin(string channel, out double data)
        {
            data = default(double);
            GetCIMin?.Invoke(channel, out data);
        }

        /// <summary>
        /// Setters store nothing. After SetCIMin(channel, 2.0), a later GetCIMin returns whatever
        /// its own delegate writes, or 0.0 if unset, because sets and gets share no field.
        /// </summary>
        void IDaqTask.SetCIMin(string channel, double data)
        {
            SetCIMin?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIMin(string channel)
        {
            ResetCIMin?.Invoke(channel);
        }

        void IDaqTask.GetCICustomScaleName(string channel, out string data)
        {
            // default(string) is null, so an unset getter returns null rather than any text.
            // Callers that read the scale name through the interface must handle null.
            data = default(string);
            GetCICustomScaleName?.Invoke(channel, out data);
        }

        void IDaqTask.SetCICustomScaleName(string channel, string data)
        {
            SetCICustomScaleName?.Invoke(channel, data);
        }

        void IDaqTask.ResetCICustomScaleName(string channel)
        {
            ResetCICustomScaleName?.Invoke(channel);
        }

        /// <summary>
        /// When unset, this returns the zero-valued CIMeasurementType. A test that forgets to
        /// assign the property sees a definite value instead of an exception.
        /// </summary>
        void IDaqTask.GetCIMeasType(string channel, out CIMeasurementType data)
        {
            data = default(CIMeasurementType);
            GetCIMeasType?.Invoke(channel, out data);
        }

        /// <summary>
        /// FrequencyUnits3 values move directly between caller and delegate. This class performs no
        /// conversion between units.
        /// </summary>
        void IDaqTask.GetCIFreqUnits(string channel, out FrequencyUnits3 data)
        {
            data = default(FrequencyUnits3);
            GetCIFreqUnits?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqUnits(string channel, FrequencyUnits3 data)
        {
            SetCIFreqUnits?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqUnits(string channel)
        {
            ResetCIFreqUnits?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqTerm(string channel, out string data)
        {
            data = default(string);
            GetCIFreqTerm?.Invoke(channel, out data);
        }

        /// <summary>
        /// The channel and terminal strings are forwarded even when null, since nothing here checks
        /// arguments. Only an assigned delegate can react to bad input, for example by throwing.
        /// </summary>
        void IDaqTask.SetCIFreqTerm(string channel, string data)
        {
            SetCIFreqTerm?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqTerm(string channel)
        {
            ResetCIFreqTerm?.Invoke(channel);
        }

        /// <summary>
        /// The frequency and period terminal configurations share the InputTermCfg2 type but use
        /// separate delegates, so scripting one does not affect the other.
        /// </summary>
        void IDaqTask.GetCIFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            GetCIFreqTermCfg?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIFreqTermCfg?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqTermCfg(string channel)
        {
            ResetCIFreqTermCfg?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            GetCIFreqLogicLvlBehavior?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIFreqLogicLvlBehavior?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqLogicLvlBehavior(string channel)
        {
            ResetCIFreqLogicLvlBehavior?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqDigFltrEnable(string channel, out int data)
        {
            data = default(int);
            GetCIFreqDigFltrEnable?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDigFltrEnable(string channel, int data)
        {
            SetCIFreqDigFltrEnable?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDigFltrEnable(string channel)
        {
            ResetCIFreqDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// The pulse width is exchanged as a raw double with no unit or range handling. A negative
        /// value written by the delegate reaches the caller unchanged.
        /// </summary>
        void IDaqTask.GetCIFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            data = default(double);
            GetCIFreqDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIFreqDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDigFltrMinPulseWidth(string channel)
        {
            ResetCIFreqDigFltrMinPulseWidth?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            data = default(string);
            GetCIFreqDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIFreqDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDigFltrTimebaseSrc(string channel)
        {
            ResetCIFreqDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// A timebase-rate setter does not influence this getter. Both sides must be scripted if a
        /// test expects a rate written earlier to be read back.
        /// </summary>
        void IDaqTask.GetCIFreqDigFltrTimebaseRate(string channel, out double data)
        {
            data = default(double);
            GetCIFreqDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDigFltrTimebaseRate(string channel, double data)
        {
            SetCIFreqDigFltrTimebaseRate?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDigFltrTimebaseRate(string channel)
        {
            ResetCIFreqDigFltrTimebaseRate?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqDigSyncEnable(string channel, out int data)
        {
            data = default(int);
            GetCIFreqDigSyncEnable?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDigSyncEnable(string channel, int data)
        {
            SetCIFreqDigSyncEnable?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDigSyncEnable(string channel)
        {
            ResetCIFreqDigSyncEnable?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqStartingEdge(string channel, out Edge1 data)
        {
            // An unset starting-edge getter returns the zero-valued Edge1. That value is fixed by
            // the enum's numbering, not by anything in this class.
            data = default(Edge1);
            GetCIFreqStartingEdge?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqStartingEdge(string channel, Edge1 data)
        {
            SetCIFreqStartingEdge?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqStartingEdge(string channel)
        {
            ResetCIFreqStartingEdge?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqMeasMeth(string channel, out CounterFrequencyMethod data)
        {
            data = default(CounterFrequencyMethod);
            GetCIFreqMeasMeth?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqMeasMeth(string channel, CounterFrequencyMethod data)
        {
            SetCIFreqMeasMeth?.Invoke(channel, data);
        }

        /// <summary>
        /// A reset only calls ResetCIFreqMeasMeth if it is assigned; nothing is restored here. A
        /// later GetCIFreqMeasMeth still returns what its delegate writes, or the zero-valued
        /// CounterFrequencyMethod.
        /// </summary>
        void IDaqTask.ResetCIFreqMeasMeth(string channel)
        {
            ResetCIFreqMeasMeth?.Invoke(channel);
        }

        /// <summary>
        /// The averaging flag uses the same int passthrough as the other int attributes, so the
        /// value written by the delegate is returned without interpretation.
        /// </summary>
        void IDaqTask.GetCIFreqEnableAveraging(string channel, out int data)
        {
            data = default(int);
            GetCIFreqEnableAveraging?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqEnableAveraging(string channel, int data)
        {
            SetCIFreqEnableAveraging?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqEnableAveraging(string channel)
        {
            ResetCIFreqEnableAveraging?.Invoke(channel);
        }

        void IDaqTask.GetCIFreqMeasTime(string channel, out double data)
        {
            data = default(double);
            GetCIFreqMeasTime?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqMeasTime(string channel, double data)
        {
            SetCIFreqMeasTime?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqMeasTime(string channel)
        {
            ResetCIFreqMeasTime?.Invoke(channel);
        }

        /// <summary>
        /// A divisor of 0 is accepted like any other uint and returned unchanged. Only an assigned
        /// delegate decides how to treat it.
        /// </summary>
        void IDaqTask.GetCIFreqDiv(string channel, out uint data)
        {
            data = default(uint);
            GetCIFreqDiv?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIFreqDiv(string channel, uint data)
        {
            // The setter passes the divisor to the delegate untouched. Nothing here checks, for
            // example, that a value of 0 is rejected before it is forwarded.
            SetCIFreqDiv?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIFreqDiv(string channel)
        {
            ResetCIFreqDiv?.Invoke(channel);
        }

        /// <summary>
        /// TimeUnits3 values for the period pass through untouched. Unset, the getter yields the
        /// enum's zero value.
        /// </summary>
        void IDaqTask.GetCIPeriodUnits(string channel, out TimeUnits3 data)
        {
            data = default(TimeUnits3);
            GetCIPeriodUnits?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIPeriodUnits(string channel, TimeUnits3 data)
        {
            SetCIPeriodUnits?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIPeriodUnits(string channel)
        {
            ResetCIPeriodUnits?.Invoke(channel);
        }

        void IDaqTask.GetCIPeriodTerm(string channel, out string data)
        {
            // As with the other string getters, the preset is null. The terminal text reported to
            // the caller is null unless GetCIPeriodTerm is assigned and writes something.
            data = default(string);
            GetCIPeriodTerm?.Invoke(channel, out data);
        }

        void IDaqTask.SetCIPeriodTerm(string channel, string data)
        {
            SetCIPeriodTerm?.Invoke(channel, data);
        }

        void IDaqTask.ResetCIPeriodTerm(string channel)
        {
            ResetCIPeriodTerm?.Invoke(channel);
        }

        void IDaqTask.GetCIPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            // The last getter keeps the same rule. Its output starts as default(InputTermCfg2) and
            // is overwritten only when GetCIPeriodTermCfg is assigned.
            data = default(InputTermCfg2);
            GetCIPeriodTermCfg?.Invoke(channel, out data);
        }
    }
}
