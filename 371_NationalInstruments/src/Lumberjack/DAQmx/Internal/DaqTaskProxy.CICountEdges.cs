/*
 * Forwards counter-input channel attribute operations for frequency, period and edge-counting
 * measurements, taking a channel name and, for Get and Set, a value, and passing both unchanged to
 * the matching member of Attributes.Channel. The attributes come mostly in Get, Set and Reset
 * groups: Get hands back the callee's value through an out parameter, Set passes the caller's
 * value down, and Reset passes only the channel. The proxy keeps no state of its own, caches
 * nothing, validates nothing and catches nothing, so any range check, ordering rule or exception
 * belongs to Attributes.Channel and reaches the caller directly. Attributes.Channel is evaluated
 * fresh on every call, so each call goes to whatever object that expression yields at that moment.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : IDaqTask
    {

        /// <summary>
        /// These methods are public and non-virtual and implicitly implement IDaqTask, so a
        /// subclass of this abstract proxy can hide but not override them. Because the parameter is
        /// out, C# requires the callee to assign it, so data always holds exactly what
        /// Attributes.Channel wrote.
        /// </summary>
        public void GetCIFreqDigFltrMinPulseWidth(string channel, out double data)
        {
             Attributes.Channel.GetCIFreqDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// The double is forwarded as given, with no check here for zero, negative, NaN or infinite
        /// widths; whether such a value is accepted depends entirely on Attributes.Channel.
        /// </summary>
        public void SetCIFreqDigFltrMinPulseWidth(string channel, double data)
        {
             Attributes.Channel.SetCIFreqDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Reset carries only the channel name, so the value the attribute takes afterwards is
        /// decided by Attributes.Channel and not by anything in this class.
        /// </summary>
        public void ResetCIFreqDigFltrMinPulseWidth(string channel)
        {
             Attributes.Channel.ResetCIFreqDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// A string read back, including null or empty, is returned to the caller as is; the proxy
        /// does not substitute a default.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseSrc(string channel, out string data)
        {
             Attributes.Channel.GetCIFreqDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// The terminal name is not parsed, trimmed or checked for null before forwarding, so a
        /// malformed source string fails, if at all, inside Attributes.Channel.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseSrc(string channel, string data)
        {
             Attributes.Channel.SetCIFreqDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// No state is cleared locally, so nothing in this class needs to run after a reset to keep
        /// in step with it.
        /// </summary>
        public void ResetCIFreqDigFltrTimebaseSrc(string channel)
        {
             Attributes.Channel.ResetCIFreqDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The rate is read as a double with no unit conversion applied; its units are whatever
        /// Attributes.Channel reports.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseRate(string channel, out double data)
        {
             Attributes.Channel.GetCIFreqDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Zero or negative rates are passed on unchanged; any rejection of them happens in
        /// Attributes.Channel.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseRate(string channel, double data)
        {
             Attributes.Channel.SetCIFreqDigFltrTimebaseRate(channel, data);
        }

        public void ResetCIFreqDigFltrTimebaseRate(string channel)
        {
             Attributes.Channel.ResetCIFreqDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// The enable flag travels as an int rather than a bool, and no mapping or clamping is done
        /// here, so callers must supply exactly the integer values Attributes.Channel accepts.
        /// </summary>
        public void GetCIFreqDigSyncEnable(string channel, out int data)
        {
             Attributes.Channel.GetCIFreqDigSyncEnable(channel, out data);
        }

        /// <summary>
        /// Any int, including values other than those the callee treats as on or off, is forwarded
        /// unchanged.
        /// </summary>
        public void SetCIFreqDigSyncEnable(string channel, int data)
        {
             Attributes.Channel.SetCIFreqDigSyncEnable(channel, data);
        }

        public void ResetCIFreqDigSyncEnable(string channel)
        {
             Attributes.Channel.ResetCIFreqDigSyncEnable(channel);
        }

        /// <summary>
        /// Edge1 is returned exactly as Attributes.Channel produced it, and the same enum type is
        /// also used by the period starting edge and the count-edges active edges below.
        /// </summary>
        public void GetCIFreqStartingEdge(string channel, out Edge1 data)
        {
             Attributes.Channel.GetCIFreqStartingEdge(channel, out data);
        }

        /// <summary>
        /// An Edge1 created by casting an undefined integer would still pass through, since C#
        /// enums are not range-checked on assignment and this method adds no check.
        /// </summary>
        public void SetCIFreqStartingEdge(string channel, Edge1 data)
        {
             Attributes.Channel.SetCIFreqStartingEdge(channel, data);
        }

        public void ResetCIFreqStartingEdge(string channel)
        {
             Attributes.Channel.ResetCIFreqStartingEdge(channel);
        }

        /// <summary>
        /// CounterFrequencyMethod is also the type of the period measurement method below, so both
        /// measurement kinds read and write the same set of method values.
        /// </summary>
        public void GetCIFreqMeasMeth(string channel, out CounterFrequencyMethod data)
        {
             Attributes.Channel.GetCIFreqMeasMeth(channel, out data);
        }

        /// <summary>
        /// No cross-check against the averaging, measurement time or divisor attributes is made
        /// here; any dependency between them is handled by Attributes.Channel.
        /// </summary>
        public void SetCIFreqMeasMeth(string channel, CounterFrequencyMethod data)
        {
             Attributes.Channel.SetCIFreqMeasMeth(channel, data);
        }

        public void ResetCIFreqMeasMeth(string channel)
        {
             Attributes.Channel.ResetCIFreqMeasMeth(channel);
        }

        /// <summary>
        /// Averaging uses an int flag like the other enable attributes, forwarded with no
        /// conversion to bool.
        /// </summary>
        public void GetCIFreqEnableAveraging(string channel, out int data)
        {
             Attributes.Channel.GetCIFreqEnableAveraging(channel, out data);
        }

        public void SetCIFreqEnableAveraging(string channel, int data)
        {
             Attributes.Channel.SetCIFreqEnableAveraging(channel, data);
        }

        public void ResetCIFreqEnableAveraging(string channel)
        {
             Attributes.Channel.ResetCIFreqEnableAveraging(channel);
        }

        /// <summary>
        /// The measurement time is a double passed out unchanged; its units are not converted by
        /// the proxy.
        /// </summary>
        public void GetCIFreqMeasTime(string channel, out double data)
        {
             Attributes.Channel.GetCIFreqMeasTime(channel, out data);
        }

        /// <summary>
        /// A zero or negative time is not rejected here; Attributes.Channel alone decides whether
        /// it is valid.
        /// </summary>
        public void SetCIFreqMeasTime(string channel, double data)
        {
             Attributes.Channel.SetCIFreqMeasTime(channel, data);
        }

        public void ResetCIFreqMeasTime(string channel)
        {
             Attributes.Channel.ResetCIFreqMeasTime(channel);
        }

        /// <summary>
        /// The divisor is a uint, so a negative value cannot reach this method at all, but zero can
        /// and is forwarded unchanged.
        /// </summary>
        public void GetCIFreqDiv(string channel, out uint data)
        {
             Attributes.Channel.GetCIFreqDiv(channel, out data);
        }

        /// <summary>
        /// Values up to uint.MaxValue, 4294967295, compile and pass through; any upper limit is
        /// enforced only by Attributes.Channel.
        /// </summary>
        public void SetCIFreqDiv(string channel, uint data)
        {
             Attributes.Channel.SetCIFreqDiv(channel, data);
        }

        public void ResetCIFreqDiv(string channel)
        {
             Attributes.Channel.ResetCIFreqDiv(channel);
        }

        /// <summary>
        /// Period units use TimeUnits3, a type distinct from the types of the frequency attributes
        /// above, and the value is relayed without conversion.
        /// </summary>
        public void GetCIPeriodUnits(string channel, out TimeUnits3 data)
        {
             Attributes.Channel.GetCIPeriodUnits(channel, out data);
        }

        /// <summary>
        /// Changing the units here does not rescale any stored threshold or time value in this
        /// class, since the proxy stores none.
        /// </summary>
        public void SetCIPeriodUnits(string channel, TimeUnits3 data)
        {
             Attributes.Channel.SetCIPeriodUnits(channel, data);
        }

        public void ResetCIPeriodUnits(string channel)
        {
             Attributes.Channel.ResetCIPeriodUnits(channel);
        }

        /// <summary>
        /// The period group repeats the input-conditioning attributes of terminal, configuration,
        /// logic level, threshold, hysteresis and digital filter, each relayed to a separately
        /// named Attributes.Channel member.
        /// </summary>
        public void GetCIPeriodTerm(string channel, out string data)
        {
             Attributes.Channel.GetCIPeriodTerm(channel, out data);
        }

        /// <summary>
        /// The period terminal is independent of the edge-count terminal further down; setting one
        /// here does not touch the other at the proxy level.
        /// </summary>
        public void SetCIPeriodTerm(string channel, string data)
        {
             Attributes.Channel.SetCIPeriodTerm(channel, data);
        }

        public void ResetCIPeriodTerm(string channel)
        {
             Attributes.Channel.ResetCIPeriodTerm(channel);
        }

        /// <summary>
        /// InputTermCfg2 is shared with the count-edges, count-direction and count-reset terminal
        /// configuration attributes, so a change to that enum affects all four groups.
        /// </summary>
        public void GetCIPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
             Attributes.Channel.GetCIPeriodTermCfg(channel, out data);
        }

        public void SetCIPeriodTermCfg(string channel, InputTermCfg2 data)
        {
             Attributes.Channel.SetCIPeriodTermCfg(channel, data);
        }

        public void ResetCIPeriodTermCfg(string channel)
        {
             Attributes.Channel.ResetCIPeriodTermCfg(channel);
        }

        /// <summary>
        /// LogicLvlBehavior is returned unchanged; it is the same type used for the count-edges,
        /// direction and reset logic level attributes.
        /// </summary>
        public void GetCIPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
             Attributes.Channel.GetCIPeriodLogicLvlBehavior(channel, out data);
        }

        public void SetCIPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
             Attributes.Channel.SetCIPeriodLogicLvlBehavior(channel, data);
        }

        public void ResetCIPeriodLogicLvlBehavior(string channel)
        {
             Attributes.Channel.ResetCIPeriodLogicLvlBehavior(channel);
        }

        /// <summary>
        /// The threshold voltage is a double forwarded with no unit or range handling, so negative
        /// voltages reach Attributes.Channel unaltered.
        /// </summary>
        public void GetCIPeriodThreshVoltage(string channel, out double data)
        {
             Attributes.Channel.GetCIPeriodThreshVoltage(channel, out data);
        }

        public void SetCIPeriodThreshVoltage(string channel, double data)
        {
             Attributes.Channel.SetCIPeriodThreshVoltage(channel, data);
        }

        public void ResetCIPeriodThreshVoltage(string channel)
        {
             Attributes.Channel.ResetCIPeriodThreshVoltage(channel);
        }

        /// <summary>
        /// Hysteresis is read the same way as the threshold, with no relation between the two
        /// enforced here.
        /// </summary>
        public void GetCIPeriodHyst(string channel, out double data)
        {
             Attributes.Channel.GetCIPeriodHyst(channel, out data);
        }

        /// <summary>
        /// A hysteresis larger than the threshold, or negative, is not detected by the proxy; only
        /// Attributes.Channel can reject it.
        /// </summary>
        public void SetCIPeriodHyst(string channel, double data)
        {
             Attributes.Channel.SetCIPeriodHyst(channel, data);
        }

        public void ResetCIPeriodHyst(string channel)
        {
             Attributes.Channel.ResetCIPeriodHyst(channel);
        }

        /// <summary>
        /// The period digital filter enable is an int flag, independent of the frequency filter
        /// settings above.
        /// </summary>
        public void GetCIPeriodDigFltrEnable(string channel, out int data)
        {
             Attributes.Channel.GetCIPeriodDigFltrEnable(channel, out data);
        }

        public void SetCIPeriodDigFltrEnable(string channel, int data)
        {
             Attributes.Channel.SetCIPeriodDigFltrEnable(channel, data);
        }

        public void ResetCIPeriodDigFltrEnable(string channel)
        {
             Attributes.Channel.ResetCIPeriodDigFltrEnable(channel);
        }

        /// <summary>
        /// The minimum pulse width is a double returned exactly as read.
        /// </summary>
        public void GetCIPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
             Attributes.Channel.GetCIPeriodDigFltrMinPulseWidth(channel, out data);
        }

        public void SetCIPeriodDigFltrMinPulseWidth(string channel, double data)
        {
             Attributes.Channel.SetCIPeriodDigFltrMinPulseWidth(channel, data);
        }

        public void ResetCIPeriodDigFltrMinPulseWidth(string channel)
        {
             Attributes.Channel.ResetCIPeriodDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// The filter timebase source is a string that is not validated against the rate below; any
        /// consistency between source and rate is outside this class.
        /// </summary>
        public void GetCIPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
             Attributes.Channel.GetCIPeriodDigFltrTimebaseSrc(channel, out data);
        }

        public void SetCIPeriodDigFltrTimebaseSrc(string channel, string data)
        {
             Attributes.Channel.SetCIPeriodDigFltrTimebaseSrc(channel, data);
        }

        public void ResetCIPeriodDigFltrTimebaseSrc(string channel)
        {
             Attributes.Channel.ResetCIPeriodDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The period filter timebase rate is read as a double without conversion.
        /// </summary>
        public void GetCIPeriodDigFltrTimebaseRate(string channel, out double data)
        {
             Attributes.Channel.GetCIPeriodDigFltrTimebaseRate(channel, out data);
        }

        public void SetCIPeriodDigFltrTimebaseRate(string channel, double data)
        {
             Attributes.Channel.SetCIPeriodDigFltrTimebaseRate(channel, data);
        }

        public void ResetCIPeriodDigFltrTimebaseRate(string channel)
        {
             Attributes.Channel.ResetCIPeriodDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Digital synchronization uses the same int flag convention as the other enable
        /// attributes.
        /// </summary>
        public void GetCIPeriodDigSyncEnable(string channel, out int data)
        {
             Attributes.Channel.GetCIPeriodDigSyncEnable(channel, out data);
        }

        public void SetCIPeriodDigSyncEnable(string channel, int data)
        {
             Attributes.Channel.SetCIPeriodDigSyncEnable(channel, data);
        }

        public void ResetCIPeriodDigSyncEnable(string channel)
        {
             Attributes.Channel.ResetCIPeriodDigSyncEnable(channel);
        }

        /// <summary>
        /// The period starting edge reuses Edge1, so the same enum values apply as for the
        /// frequency starting edge.
        /// </summary>
        public void GetCIPeriodStartingEdge(string channel, out Edge1 data)
        {
             Attributes.Channel.GetCIPeriodStartingEdge(channel, out data);
        }

        public void SetCIPeriodStartingEdge(string channel, Edge1 data)
        {
             Attributes.Channel.SetCIPeriodStartingEdge(channel, data);
        }

        public void ResetCIPeriodStartingEdge(string channel)
        {
             Attributes.Channel.ResetCIPeriodStartingEdge(channel);
        }

        /// <summary>
        /// Same CounterFrequencyMethod type as the frequency measurement method; the two settings
        /// are still stored through distinct Attributes.Channel members.
        /// </summary>
        public void GetCIPeriodMeasMeth(string channel, out CounterFrequencyMethod data)
        {
             Attributes.Channel.GetCIPeriodMeasMeth(channel, out data);
        }

        public void SetCIPeriodMeasMeth(string channel, CounterFrequencyMethod data)
        {
             Attributes.Channel.SetCIPeriodMeasMeth(channel, data);
        }

        public void ResetCIPeriodMeasMeth(string channel)
        {
             Attributes.Channel.ResetCIPeriodMeasMeth(channel);
        }

        /// <summary>
        /// Averaging for periods is forwarded as an int, separate from the frequency averaging
        /// flag.
        /// </summary>
        public void GetCIPeriodEnableAveraging(string channel, out int data)
        {
             Attributes.Channel.GetCIPeriodEnableAveraging(channel, out data);
        }

        public void SetCIPeriodEnableAveraging(string channel, int data)
        {
             Attributes.Channel.SetCIPeriodEnableAveraging(channel, data);
        }

        public void ResetCIPeriodEnableAveraging(string channel)
        {
             Attributes.Channel.ResetCIPeriodEnableAveraging(channel);
        }

        /// <summary>
        /// The period measurement time is a double relayed unchanged.
        /// </summary>
        public void GetCIPeriodMeasTime(string channel, out double data)
        {
             Attributes.Channel.GetCIPeriodMeasTime(channel, out data);
        }

        public void SetCIPeriodMeasTime(string channel, double data)
        {
             Attributes.Channel.SetCIPeriodMeasTime(channel, data);
        }

        public void ResetCIPeriodMeasTime(string channel)
        {
             Attributes.Channel.ResetCIPeriodMeasTime(channel);
        }

        /// <summary>
        /// Like the frequency divisor, a uint keeps negatives out but lets zero through to
        /// Attributes.Channel.
        /// </summary>
        public void GetCIPeriodDiv(string channel, out uint data)
        {
             Attributes.Channel.GetCIPeriodDiv(channel, out data);
        }

        public void SetCIPeriodDiv(string channel, uint data)
        {
             Attributes.Channel.SetCIPeriodDiv(channel, data);
        }

        public void ResetCIPeriodDiv(string channel)
        {
             Attributes.Channel.ResetCIPeriodDiv(channel);
        }

        /// <summary>
        /// The edge-counting group starts here; its input terminal is a string passed through with
        /// no parsing.
        /// </summary>
        public void GetCICountEdgesTerm(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesTerm(channel, out data);
        }

        public void SetCICountEdgesTerm(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesTerm(channel, data);
        }

        public void ResetCICountEdgesTerm(string channel)
        {
             Attributes.Channel.ResetCICountEdgesTerm(channel);
        }

        /// <summary>
        /// Terminal configuration is read as InputTermCfg2 exactly as returned.
        /// </summary>
        public void GetCICountEdgesTermCfg(string channel, out InputTermCfg2 data)
        {
             Attributes.Channel.GetCICountEdgesTermCfg(channel, out data);
        }

        public void SetCICountEdgesTermCfg(string channel, InputTermCfg2 data)
        {
             Attributes.Channel.SetCICountEdgesTermCfg(channel, data);
        }

        public void ResetCICountEdgesTermCfg(string channel)
        {
             Attributes.Channel.ResetCICountEdgesTermCfg(channel);
        }

        /// <summary>
        /// The logic level behavior for the counted input is relayed without any mapping.
        /// </summary>
        public void GetCICountEdgesLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
             Attributes.Channel.GetCICountEdgesLogicLvlBehavior(channel, out data);
        }

        public void SetCICountEdgesLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
             Attributes.Channel.SetCICountEdgesLogicLvlBehavior(channel, data);
        }

        public void ResetCICountEdgesLogicLvlBehavior(string channel)
        {
             Attributes.Channel.ResetCICountEdgesLogicLvlBehavior(channel);
        }

        /// <summary>
        /// The edge-count threshold is forwarded unchanged, with no relation to the period
        /// threshold enforced here.
        /// </summary>
        public void GetCICountEdgesThreshVoltage(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesThreshVoltage(channel, out data);
        }

        public void SetCICountEdgesThreshVoltage(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesThreshVoltage(channel, data);
        }

        public void ResetCICountEdgesThreshVoltage(string channel)
        {
             Attributes.Channel.ResetCICountEdgesThreshVoltage(channel);
        }

        /// <summary>
        /// Hysteresis for the counted input is a double read without conversion.
        /// </summary>
        public void GetCICountEdgesHyst(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesHyst(channel, out data);
        }

        public void SetCICountEdgesHyst(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesHyst(channel, data);
        }

        public void ResetCICountEdgesHyst(string channel)
        {
             Attributes.Channel.ResetCICountEdgesHyst(channel);
        }

        /// <summary>
        /// The int filter enable is forwarded as is; other integer values are not normalized.
        /// </summary>
        public void GetCICountEdgesDigFltrEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesDigFltrEnable(channel, out data);
        }

        public void SetCICountEdgesDigFltrEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesDigFltrEnable(channel, data);
        }

        public void ResetCICountEdgesDigFltrEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDigFltrEnable(channel);
        }

        /// <summary>
        /// Minimum pulse width for the counted input's filter is returned exactly as read.
        /// </summary>
        public void GetCICountEdgesDigFltrMinPulseWidth(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesDigFltrMinPulseWidth(channel, out data);
        }

        public void SetCICountEdgesDigFltrMinPulseWidth(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesDigFltrMinPulseWidth(channel, data);
        }

        public void ResetCICountEdgesDigFltrMinPulseWidth(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// The filter timebase source string may come back null or empty; no default is supplied
        /// here.
        /// </summary>
        public void GetCICountEdgesDigFltrTimebaseSrc(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesDigFltrTimebaseSrc(channel, out data);
        }

        public void SetCICountEdgesDigFltrTimebaseSrc(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesDigFltrTimebaseSrc(channel, data);
        }

        public void ResetCICountEdgesDigFltrTimebaseSrc(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The filter timebase rate is forwarded with no link to the source string enforced by the
        /// proxy.
        /// </summary>
        public void GetCICountEdgesDigFltrTimebaseRate(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesDigFltrTimebaseRate(channel, out data);
        }

        public void SetCICountEdgesDigFltrTimebaseRate(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesDigFltrTimebaseRate(channel, data);
        }

        public void ResetCICountEdgesDigFltrTimebaseRate(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// The digital sync flag for counted edges is an int, matching the other enable attributes.
        /// </summary>
        public void GetCICountEdgesDigSyncEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesDigSyncEnable(channel, out data);
        }

        public void SetCICountEdgesDigSyncEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesDigSyncEnable(channel, data);
        }

        public void ResetCICountEdgesDigSyncEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDigSyncEnable(channel);
        }

        /// <summary>
        /// CountDirection1 selects the counting direction and is returned as produced, with no
        /// interpretation of its values here.
        /// </summary>
        public void GetCICountEdgesDir(string channel, out CountDirection1 data)
        {
             Attributes.Channel.GetCICountEdgesDir(channel, out data);
        }

        /// <summary>
        /// The proxy does not check that a direction terminal is set when the direction value would
        /// need one; that coupling, if any, is in Attributes.Channel.
        /// </summary>
        public void SetCICountEdgesDir(string channel, CountDirection1 data)
        {
             Attributes.Channel.SetCICountEdgesDir(channel, data);
        }

        public void ResetCICountEdgesDir(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDir(channel);
        }

        /// <summary>
        /// The direction terminal is a separate string from the counted-edge terminal and is
        /// forwarded untouched.
        /// </summary>
        public void GetCICountEdgesDirTerm(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesDirTerm(channel, out data);
        }

        public void SetCICountEdgesDirTerm(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesDirTerm(channel, data);
        }

        public void ResetCICountEdgesDirTerm(string channel)
        {
             Attributes.Channel.ResetCICountEdgesDirTerm(channel);
        }

        /// <summary>
        /// The count-direction input has its own set of conditioning attributes, each reaching an
        /// Attributes.Channel member with CountDir in its name.
        /// </summary>
        public void GetCICountEdgesCountDirTermCfg(string channel, out InputTermCfg2 data)
        {
             Attributes.Channel.GetCICountEdgesCountDirTermCfg(channel, out data);
        }

        public void SetCICountEdgesCountDirTermCfg(string channel, InputTermCfg2 data)
        {
             Attributes.Channel.SetCICountEdgesCountDirTermCfg(channel, data);
        }

        public void ResetCICountEdgesCountDirTermCfg(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirTermCfg(channel);
        }

        /// <summary>
        /// Logic level behavior for the direction input is relayed without change.
        /// </summary>
        public void GetCICountEdgesCountDirLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
             Attributes.Channel.GetCICountEdgesCountDirLogicLvlBehavior(channel, out data);
        }

        public void SetCICountEdgesCountDirLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
             Attributes.Channel.SetCICountEdgesCountDirLogicLvlBehavior(channel, data);
        }

        public void ResetCICountEdgesCountDirLogicLvlBehavior(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Threshold voltage for the direction input is a double passed through unconverted.
        /// </summary>
        public void GetCICountEdgesCountDirThreshVoltage(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountDirThreshVoltage(channel, out data);
        }

        public void SetCICountEdgesCountDirThreshVoltage(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountDirThreshVoltage(channel, data);
        }

        public void ResetCICountEdgesCountDirThreshVoltage(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirThreshVoltage(channel);
        }

        /// <summary>
        /// Hysteresis for the direction input is read as a double with no check against its
        /// threshold.
        /// </summary>
        public void GetCICountEdgesCountDirHyst(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountDirHyst(channel, out data);
        }

        public void SetCICountEdgesCountDirHyst(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountDirHyst(channel, data);
        }

        public void ResetCICountEdgesCountDirHyst(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirHyst(channel);
        }

        /// <summary>
        /// The direction input's filter enable is an int flag forwarded as is.
        /// </summary>
        public void GetCICountEdgesCountDirDigFltrEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesCountDirDigFltrEnable(channel, out data);
        }

        public void SetCICountEdgesCountDirDigFltrEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesCountDirDigFltrEnable(channel, data);
        }

        public void ResetCICountEdgesCountDirDigFltrEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirDigFltrEnable(channel);
        }

        /// <summary>
        /// Minimum pulse width for the direction filter is returned as read.
        /// </summary>
        public void GetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountDirDigFltrMinPulseWidth(channel, out data);
        }

        public void SetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountDirDigFltrMinPulseWidth(channel, data);
        }

        public void ResetCICountEdgesCountDirDigFltrMinPulseWidth(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// The direction filter timebase source is a string, unchecked here.
        /// </summary>
        public void GetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesCountDirDigFltrTimebaseSrc(channel, out data);
        }

        public void SetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesCountDirDigFltrTimebaseSrc(channel, data);
        }

        public void ResetCICountEdgesCountDirDigFltrTimebaseSrc(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The direction filter timebase rate is a double relayed without conversion.
        /// </summary>
        public void GetCICountEdgesCountDirDigFltrTimebaseRate(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountDirDigFltrTimebaseRate(channel, out data);
        }

        public void SetCICountEdgesCountDirDigFltrTimebaseRate(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountDirDigFltrTimebaseRate(channel, data);
        }

        public void ResetCICountEdgesCountDirDigFltrTimebaseRate(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Digital sync for the direction input follows the int flag convention.
        /// </summary>
        public void GetCICountEdgesCountDirDigSyncEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesCountDirDigSyncEnable(channel, out data);
        }

        public void SetCICountEdgesCountDirDigSyncEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesCountDirDigSyncEnable(channel, data);
        }

        public void ResetCICountEdgesCountDirDigSyncEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountDirDigSyncEnable(channel);
        }

        /// <summary>
        /// The initial count is a uint, so it cannot be negative; zero and values up to 4294967295
        /// are forwarded unchanged.
        /// </summary>
        public void GetCICountEdgesInitialCnt(string channel, out uint data)
        {
             Attributes.Channel.GetCICountEdgesInitialCnt(channel, out data);
        }

        /// <summary>
        /// Setting the initial count does not alter any count held by the proxy, since this class
        /// holds none.
        /// </summary>
        public void SetCICountEdgesInitialCnt(string channel, uint data)
        {
             Attributes.Channel.SetCICountEdgesInitialCnt(channel, data);
        }

        public void ResetCICountEdgesInitialCnt(string channel)
        {
             Attributes.Channel.ResetCICountEdgesInitialCnt(channel);
        }

        /// <summary>
        /// The active edge reuses Edge1, the same type as the frequency and period starting edges.
        /// </summary>
        public void GetCICountEdgesActiveEdge(string channel, out Edge1 data)
        {
             Attributes.Channel.GetCICountEdgesActiveEdge(channel, out data);
        }

        public void SetCICountEdgesActiveEdge(string channel, Edge1 data)
        {
             Attributes.Channel.SetCICountEdgesActiveEdge(channel, data);
        }

        public void ResetCICountEdgesActiveEdge(string channel)
        {
             Attributes.Channel.ResetCICountEdgesActiveEdge(channel);
        }

        /// <summary>
        /// The count reset enable is an int flag; whether the reset attributes below take effect
        /// with it off is decided by Attributes.Channel.
        /// </summary>
        public void GetCICountEdgesCountResetEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesCountResetEnable(channel, out data);
        }

        public void SetCICountEdgesCountResetEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesCountResetEnable(channel, data);
        }

        public void ResetCICountEdgesCountResetEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetEnable(channel);
        }

        /// <summary>
        /// The reset count is a uint, the value type also used by the initial count.
        /// </summary>
        public void GetCICountEdgesCountResetResetCount(string channel, out uint data)
        {
             Attributes.Channel.GetCICountEdgesCountResetResetCount(channel, out data);
        }

        /// <summary>
        /// No comparison with the initial count is made; each value is forwarded on its own.
        /// </summary>
        public void SetCICountEdgesCountResetResetCount(string channel, uint data)
        {
             Attributes.Channel.SetCICountEdgesCountResetResetCount(channel, data);
        }

        public void ResetCICountEdgesCountResetResetCount(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetResetCount(channel);
        }

        /// <summary>
        /// The count reset group repeats the conditioning attributes for a third input, each
        /// relayed to a member with CountReset in its name.
        /// </summary>
        public void GetCICountEdgesCountResetTerm(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesCountResetTerm(channel, out data);
        }

        public void SetCICountEdgesCountResetTerm(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesCountResetTerm(channel, data);
        }

        public void ResetCICountEdgesCountResetTerm(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetTerm(channel);
        }

        /// <summary>
        /// Reset terminal configuration uses the shared InputTermCfg2 type.
        /// </summary>
        public void GetCICountEdgesCountResetTermCfg(string channel, out InputTermCfg2 data)
        {
             Attributes.Channel.GetCICountEdgesCountResetTermCfg(channel, out data);
        }

        public void SetCICountEdgesCountResetTermCfg(string channel, InputTermCfg2 data)
        {
             Attributes.Channel.SetCICountEdgesCountResetTermCfg(channel, data);
        }

        public void ResetCICountEdgesCountResetTermCfg(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetTermCfg(channel);
        }

        /// <summary>
        /// Logic level behavior for the reset input is returned unchanged.
        /// </summary>
        public void GetCICountEdgesCountResetLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
             Attributes.Channel.GetCICountEdgesCountResetLogicLvlBehavior(channel, out data);
        }

        public void SetCICountEdgesCountResetLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
             Attributes.Channel.SetCICountEdgesCountResetLogicLvlBehavior(channel, data);
        }

        public void ResetCICountEdgesCountResetLogicLvlBehavior(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Threshold voltage for the reset input is forwarded with no range handling.
        /// </summary>
        public void GetCICountEdgesCountResetThreshVoltage(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountResetThreshVoltage(channel, out data);
        }

        public void SetCICountEdgesCountResetThreshVoltage(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountResetThreshVoltage(channel, data);
        }

        public void ResetCICountEdgesCountResetThreshVoltage(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetThreshVoltage(channel);
        }

        /// <summary>
        /// Hysteresis for the reset input is read as a double.
        /// </summary>
        public void GetCICountEdgesCountResetHyst(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountResetHyst(channel, out data);
        }

        public void SetCICountEdgesCountResetHyst(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountResetHyst(channel, data);
        }

        public void ResetCICountEdgesCountResetHyst(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetHyst(channel);
        }

        /// <summary>
        /// The reset input's filter enable is an int flag forwarded as is.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesCountResetDigFltrEnable(channel, out data);
        }

        public void SetCICountEdgesCountResetDigFltrEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesCountResetDigFltrEnable(channel, data);
        }

        public void ResetCICountEdgesCountResetDigFltrEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetDigFltrEnable(channel);
        }

        /// <summary>
        /// Minimum pulse width for the reset filter is returned exactly as read.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountResetDigFltrMinPulseWidth(channel, out data);
        }

        public void SetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountResetDigFltrMinPulseWidth(channel, data);
        }

        public void ResetCICountEdgesCountResetDigFltrMinPulseWidth(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// The reset filter timebase source string is relayed without validation.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, out string data)
        {
             Attributes.Channel.GetCICountEdgesCountResetDigFltrTimebaseSrc(channel, out data);
        }

        public void SetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, string data)
        {
             Attributes.Channel.SetCICountEdgesCountResetDigFltrTimebaseSrc(channel, data);
        }

        public void ResetCICountEdgesCountResetDigFltrTimebaseSrc(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The reset filter timebase rate is a double passed out unconverted.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrTimebaseRate(string channel, out double data)
        {
             Attributes.Channel.GetCICountEdgesCountResetDigFltrTimebaseRate(channel, out data);
        }

        public void SetCICountEdgesCountResetDigFltrTimebaseRate(string channel, double data)
        {
             Attributes.Channel.SetCICountEdgesCountResetDigFltrTimebaseRate(channel, data);
        }

        public void ResetCICountEdgesCountResetDigFltrTimebaseRate(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Digital sync for the reset input uses the same int flag convention as the other inputs.
        /// </summary>
        public void GetCICountEdgesCountResetDigSyncEnable(string channel, out int data)
        {
             Attributes.Channel.GetCICountEdgesCountResetDigSyncEnable(channel, out data);
        }

        public void SetCICountEdgesCountResetDigSyncEnable(string channel, int data)
        {
             Attributes.Channel.SetCICountEdgesCountResetDigSyncEnable(channel, data);
        }

        public void ResetCICountEdgesCountResetDigSyncEnable(string channel)
        {
             Attributes.Channel.ResetCICountEdgesCountResetDigSyncEnable(channel);
        }

        /// <summary>
        /// The reset active edge is an Edge1 value returned as produced by Attributes.Channel.
        /// </summary>
        public void GetCICountEdgesCountResetActiveEdge(string channel, out Edge1 data)
        {
             Attributes.Channel.GetCICountEdgesCountResetActiveEdge(channel, out data);
        }

        /// <summary>
        /// The Edge1 value is forwarded unchanged, and an undefined cast value is not caught here.
        /// </summary>
        public void SetCICountEdgesCountResetActiveEdge(string channel, Edge1 data)
        {
             Attributes.Channel.SetCICountEdgesCountResetActiveEdge(channel, data);
        }
    }
}
