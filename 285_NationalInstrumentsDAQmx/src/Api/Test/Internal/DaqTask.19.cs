/*
 * Provides a fake of the DAQmx task interface for the counter-input semi-period, pulse-frequency,
 * pulse-time and pulse-ticks attributes. Every interface method is implemented explicitly and only
 * forwards its arguments to a public delegate property of the same name. A test assigns delegates
 * to the properties it cares about, then hands the object to code that sees only IDaqTask, so that
 * code's get, set and reset calls reach the test's delegates. When a property is null, setters and
 * resets do nothing and getters report the type's default. The pairs share no state, so each
 * attribute is stubbed on its own and can be reassigned at any point in a test.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        #region GetCISemiPeriodDigFltrTimebaseRate

        /// <summary>
        /// When this property is null, the getter below yields 0.0. Assigning (string ch, out
        /// double d) =&gt; d = 20e6 makes every later interface read of this rate return 20e6 for
        /// any channel string, unless the lambda itself checks ch.
        /// </summary>
        public GetCISemiPeriodDigFltrTimebaseRateDelegate GetCISemiPeriodDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// Because the interface is implemented explicitly, this method can share its name with the
        /// property above. A reference typed as DaqTask sees the delegate property, while a
        /// reference typed as IDaqTask reaches this forwarding method.
        /// </summary>
        void IDaqTask.GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            // C# requires an out parameter to be assigned on every path, and the null-conditional
            // call below may skip the delegate entirely. This preset is therefore what the caller
            // receives when no delegate is installed.
            data = default(double);
            // When a delegate is present, its assignment to data overwrites the preset. Any
            // exception it throws reaches the code under test unchanged, so a test can simulate a
            // driver error on this read.
            GetCISemiPeriodDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        #endregion

        #region SetCISemiPeriodDigFltrTimebaseRate

        /// <summary>
        /// The value written by the code under test reaches this delegate unaltered. A test can
        /// capture it in a local variable and assert on it later, for example recording 1e6 when
        /// the code sets a 1 MHz rate.
        /// </summary>
        public SetCISemiPeriodDigFltrTimebaseRateDelegate SetCISemiPeriodDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCISemiPeriodDigFltrTimebaseRate(string channel, double data)
        {
            // Nothing here checks the range or the channel. Negative, zero, NaN or infinite rates
            // and null or empty channel strings all go straight to the delegate, and with no
            // delegate the call is dropped without a trace.
            SetCISemiPeriodDigFltrTimebaseRate?.Invoke(channel, data);
        }

        #endregion

        #region ResetCISemiPeriodDigFltrTimebaseRate

        /// <summary>
        /// A reset call carries only the channel. A test that must know a reset happened has to
        /// count or flag calls inside this delegate, because nothing here remembers the earlier set
        /// value or restores anything.
        /// </summary>
        public ResetCISemiPeriodDigFltrTimebaseRateDelegate ResetCISemiPeriodDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCISemiPeriodDigFltrTimebaseRate(string channel)
        {
            // The null-conditional reads the property once, so another thread setting it to null
            // between the check and the call cannot cause a NullReferenceException here.
            ResetCISemiPeriodDigFltrTimebaseRate?.Invoke(channel);
        }

        #endregion

        #region GetCISemiPeriodDigSyncEnable

        public GetCISemiPeriodDigSyncEnableDelegate GetCISemiPeriodDigSyncEnable { get; set; }

        /// <summary>
        /// The enable flag travels as an int, and its fallback is 0. A test that needs the flag to
        /// read as on must install a delegate that writes a nonzero value.
        /// </summary>
        void IDaqTask.GetCISemiPeriodDigSyncEnable(string channel, out int data)
        {
            data = default(Int32);
            // If the property holds a multicast delegate, every handler runs in order, and the
            // caller sees the out value written by the last one.
            GetCISemiPeriodDigSyncEnable?.Invoke(channel, out data);
        }

        #endregion

        #region SetCISemiPeriodDigSyncEnable

        public SetCISemiPeriodDigSyncEnableDelegate SetCISemiPeriodDigSyncEnable { get; set; }

        void IDaqTask.SetCISemiPeriodDigSyncEnable(string channel, int data)
        {
            // Values other than 0 and 1 pass through untouched. Any reading of the integer as on
            // or off is left to the delegate.
            SetCISemiPeriodDigSyncEnable?.Invoke(channel, data);
        }

        #endregion

        #region ResetCISemiPeriodDigSyncEnable

        public ResetCISemiPeriodDigSyncEnableDelegate ResetCISemiPeriodDigSyncEnable { get; set; }

        void IDaqTask.ResetCISemiPeriodDigSyncEnable(string channel)
        {
            ResetCISemiPeriodDigSyncEnable?.Invoke(channel);
        }

        #endregion

        #region GetCISemiPeriodStartingEdge

        public GetCISemiPeriodStartingEdgeDelegate GetCISemiPeriodStartingEdge { get; set; }

        /// <summary>
        /// Enum getters preset default(Edge1), which is the enum's zero value and need not match a
        /// named member. Tests that compare against a specific edge should install a delegate
        /// rather than rely on this fallback.
        /// </summary>
        void IDaqTask.GetCISemiPeriodStartingEdge(string channel, out Edge1 data)
        {
            data = default(Edge1);
            GetCISemiPeriodStartingEdge?.Invoke(channel, out data);
        }

        #endregion

        #region SetCISemiPeriodStartingEdge

        /// <summary>
        /// Assigning this property replaces any earlier hook. To keep both, a test must combine
        /// them itself, for example with += on the property, which reads the delegate, combines it
        /// and writes it back.
        /// </summary>
        public SetCISemiPeriodStartingEdgeDelegate SetCISemiPeriodStartingEdge { get; set; }

        void IDaqTask.SetCISemiPeriodStartingEdge(string channel, Edge1 data)
        {
            SetCISemiPeriodStartingEdge?.Invoke(channel, data);
        }

        #endregion

        #region ResetCISemiPeriodStartingEdge

        public ResetCISemiPeriodStartingEdgeDelegate ResetCISemiPeriodStartingEdge { get; set; }

        void IDaqTask.ResetCISemiPeriodStartingEdge(string channel)
        {
            // Calls made before a delegate is installed are lost. Tests should set this property
            // before the code under test runs its reset sequence.
            ResetCISemiPeriodStartingEdge?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqUnits

        /// <summary>
        /// The pulse-frequency attributes start here, each with the same get, set and reset triple.
        /// The units read falls back to the zero value of FrequencyUnits2 when unstubbed.
        /// </summary>
        public GetCIPulseFreqUnitsDelegate GetCIPulseFreqUnits { get; set; }

        void IDaqTask.GetCIPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            data = default(FrequencyUnits2);
            GetCIPulseFreqUnits?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqUnits

        public SetCIPulseFreqUnitsDelegate SetCIPulseFreqUnits { get; set; }

        void IDaqTask.SetCIPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            // Enum arguments are forwarded without any Enum.IsDefined check. An undefined value
            // cast from an integer therefore reaches the delegate just like a named one.
            SetCIPulseFreqUnits?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqUnits

        public ResetCIPulseFreqUnitsDelegate ResetCIPulseFreqUnits { get; set; }

        void IDaqTask.ResetCIPulseFreqUnits(string channel)
        {
            ResetCIPulseFreqUnits?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqTerm

        public GetCIPulseFreqTermDelegate GetCIPulseFreqTerm { get; set; }

        /// <summary>
        /// For string attributes such as this terminal name, the unstubbed result is null, not an
        /// empty string. A caller that uses string members on the result gets a
        /// NullReferenceException unless a delegate supplies a value.
        /// </summary>
        void IDaqTask.GetCIPulseFreqTerm(string channel, out string data)
        {
            data = default(String);
            GetCIPulseFreqTerm?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqTerm

        public SetCIPulseFreqTermDelegate SetCIPulseFreqTerm { get; set; }

        void IDaqTask.SetCIPulseFreqTerm(string channel, string data)
        {
            // Strings are immutable, so a test can store this argument directly and compare it
            // later without copying it.
            SetCIPulseFreqTerm?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqTerm

        public ResetCIPulseFreqTermDelegate ResetCIPulseFreqTerm { get; set; }

        void IDaqTask.ResetCIPulseFreqTerm(string channel)
        {
            ResetCIPulseFreqTerm?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqTermCfg

        public GetCIPulseFreqTermCfgDelegate GetCIPulseFreqTermCfg { get; set; }

        /// <summary>
        /// InputTermCfg2 comes back as its zero value when unstubbed. The pulse-time and
        /// pulse-ticks terminal-configuration getters further down use the same fallback.
        /// </summary>
        void IDaqTask.GetCIPulseFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            GetCIPulseFreqTermCfg?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqTermCfg

        public SetCIPulseFreqTermCfgDelegate SetCIPulseFreqTermCfg { get; set; }

        void IDaqTask.SetCIPulseFreqTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIPulseFreqTermCfg?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqTermCfg

        public ResetCIPulseFreqTermCfgDelegate ResetCIPulseFreqTermCfg { get; set; }

        void IDaqTask.ResetCIPulseFreqTermCfg(string channel)
        {
            ResetCIPulseFreqTermCfg?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqLogicLvlBehavior

        public GetCIPulseFreqLogicLvlBehaviorDelegate GetCIPulseFreqLogicLvlBehavior { get; set; }

        /// <summary>
        /// LogicLvlBehavior reads follow the enum rule above. With no delegate, the caller gets the
        /// zero value and cannot tell it apart from a stub that returns that value on purpose.
        /// </summary>
        void IDaqTask.GetCIPulseFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            GetCIPulseFreqLogicLvlBehavior?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqLogicLvlBehavior

        public SetCIPulseFreqLogicLvlBehaviorDelegate SetCIPulseFreqLogicLvlBehavior { get; set; }

        void IDaqTask.SetCIPulseFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIPulseFreqLogicLvlBehavior?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqLogicLvlBehavior

        public ResetCIPulseFreqLogicLvlBehaviorDelegate ResetCIPulseFreqLogicLvlBehavior { get; set; }

        void IDaqTask.ResetCIPulseFreqLogicLvlBehavior(string channel)
        {
            ResetCIPulseFreqLogicLvlBehavior?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqDigFltrEnable

        public GetCIPulseFreqDigFltrEnableDelegate GetCIPulseFreqDigFltrEnable { get; set; }

        void IDaqTask.GetCIPulseFreqDigFltrEnable(string channel, out int data)
        {
            data = default(Int32);
            // A test can make this read depend on the channel. For example, (string ch, out int d)
            // => d = ch == "A" ? 1 : 0 returns 1 for that channel string and 0 for every other.
            GetCIPulseFreqDigFltrEnable?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqDigFltrEnable

        public SetCIPulseFreqDigFltrEnableDelegate SetCIPulseFreqDigFltrEnable { get; set; }

        void IDaqTask.SetCIPulseFreqDigFltrEnable(string channel, int data)
        {
            SetCIPulseFreqDigFltrEnable?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqDigFltrEnable

        public ResetCIPulseFreqDigFltrEnableDelegate ResetCIPulseFreqDigFltrEnable { get; set; }

        void IDaqTask.ResetCIPulseFreqDigFltrEnable(string channel)
        {
            ResetCIPulseFreqDigFltrEnable?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqDigFltrMinPulseWidth

        /// <summary>
        /// Minimum pulse width arrives as a double. With (string ch, out double d) =&gt; d =
        /// 2.56e-6, every read reports 2.56e-6, and without a delegate it reports 0.0.
        /// </summary>
        public GetCIPulseFreqDigFltrMinPulseWidthDelegate GetCIPulseFreqDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            data = default(double);
            GetCIPulseFreqDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqDigFltrMinPulseWidth

        public SetCIPulseFreqDigFltrMinPulseWidthDelegate SetCIPulseFreqDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data)
        {
            // No relation between minimum pulse width and timebase rate is enforced here. Each
            // value goes to its own delegate, so a test controls every combination independently.
            SetCIPulseFreqDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqDigFltrMinPulseWidth

        public ResetCIPulseFreqDigFltrMinPulseWidthDelegate ResetCIPulseFreqDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCIPulseFreqDigFltrMinPulseWidth(string channel)
        {
            ResetCIPulseFreqDigFltrMinPulseWidth?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqDigFltrTimebaseSrc

        public GetCIPulseFreqDigFltrTimebaseSrcDelegate GetCIPulseFreqDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            data = default(String);
            // The delegate receives data as an out argument, so C# makes it assign data before
            // returning. The preset matters only when no delegate runs.
            GetCIPulseFreqDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqDigFltrTimebaseSrc

        public SetCIPulseFreqDigFltrTimebaseSrcDelegate SetCIPulseFreqDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIPulseFreqDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqDigFltrTimebaseSrc

        public ResetCIPulseFreqDigFltrTimebaseSrcDelegate ResetCIPulseFreqDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCIPulseFreqDigFltrTimebaseSrc(string channel)
        {
            // Resetting this source does not touch the paired rate property. A test that checks a
            // full filter reset must stub and verify each reset delegate separately.
            ResetCIPulseFreqDigFltrTimebaseSrc?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqDigFltrTimebaseRate

        public GetCIPulseFreqDigFltrTimebaseRateDelegate GetCIPulseFreqDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data)
        {
            data = default(double);
            GetCIPulseFreqDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqDigFltrTimebaseRate

        public SetCIPulseFreqDigFltrTimebaseRateDelegate SetCIPulseFreqDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCIPulseFreqDigFltrTimebaseRate(string channel, double data)
        {
            // Set delegates return nothing, so the interface call can report failure only through
            // an exception thrown by the delegate.
            SetCIPulseFreqDigFltrTimebaseRate?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqDigFltrTimebaseRate

        public ResetCIPulseFreqDigFltrTimebaseRateDelegate ResetCIPulseFreqDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCIPulseFreqDigFltrTimebaseRate(string channel)
        {
            ResetCIPulseFreqDigFltrTimebaseRate?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqDigSyncEnable

        public GetCIPulseFreqDigSyncEnableDelegate GetCIPulseFreqDigSyncEnable { get; set; }

        void IDaqTask.GetCIPulseFreqDigSyncEnable(string channel, out int data)
        {
            data = default(Int32);
            // As with every getter here, a delegate that ignores its channel argument gives the
            // same answer for all channels. Per-channel behavior has to be coded inside the
            // lambda.
            GetCIPulseFreqDigSyncEnable?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqDigSyncEnable

        public SetCIPulseFreqDigSyncEnableDelegate SetCIPulseFreqDigSyncEnable { get; set; }

        void IDaqTask.SetCIPulseFreqDigSyncEnable(string channel, int data)
        {
            SetCIPulseFreqDigSyncEnable?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqDigSyncEnable

        public ResetCIPulseFreqDigSyncEnableDelegate ResetCIPulseFreqDigSyncEnable { get; set; }

        void IDaqTask.ResetCIPulseFreqDigSyncEnable(string channel)
        {
            ResetCIPulseFreqDigSyncEnable?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseFreqStartEdge

        /// <summary>
        /// This uses the same Edge1 type as the semi-period starting edge above, so the same lambda
        /// expression can be written for both properties. Each property still needs its own
        /// instance of its own distinct delegate type.
        /// </summary>
        public GetCIPulseFreqStartEdgeDelegate GetCIPulseFreqStartEdge { get; set; }

        void IDaqTask.GetCIPulseFreqStartEdge(string channel, out Edge1 data)
        {
            data = default(Edge1);
            GetCIPulseFreqStartEdge?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseFreqStartEdge

        public SetCIPulseFreqStartEdgeDelegate SetCIPulseFreqStartEdge { get; set; }

        void IDaqTask.SetCIPulseFreqStartEdge(string channel, Edge1 data)
        {
            SetCIPulseFreqStartEdge?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseFreqStartEdge

        public ResetCIPulseFreqStartEdgeDelegate ResetCIPulseFreqStartEdge { get; set; }

        void IDaqTask.ResetCIPulseFreqStartEdge(string channel)
        {
            ResetCIPulseFreqStartEdge?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeUnits

        /// <summary>
        /// The pulse-time attributes begin here and mirror the pulse-frequency block one for one,
        /// with TimeUnits2 in place of FrequencyUnits2 for the units triple.
        /// </summary>
        public GetCIPulseTimeUnitsDelegate GetCIPulseTimeUnits { get; set; }

        void IDaqTask.GetCIPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            data = default(TimeUnits2);
            GetCIPulseTimeUnits?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeUnits

        public SetCIPulseTimeUnitsDelegate SetCIPulseTimeUnits { get; set; }

        void IDaqTask.SetCIPulseTimeUnits(string channel, TimeUnits2 data)
        {
            // A unit written here does not affect any getter. Reading it back through
            // GetCIPulseTimeUnits requires a test to store the value in this delegate and return
            // it from the getter delegate itself.
            SetCIPulseTimeUnits?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeUnits

        public ResetCIPulseTimeUnitsDelegate ResetCIPulseTimeUnits { get; set; }

        void IDaqTask.ResetCIPulseTimeUnits(string channel)
        {
            ResetCIPulseTimeUnits?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeTerm

        public GetCIPulseTimeTermDelegate GetCIPulseTimeTerm { get; set; }

        void IDaqTask.GetCIPulseTimeTerm(string channel, out string data)
        {
            data = default(String);
            // The null fallback here matches the pulse-frequency terminal getter. A test needing a
            // nonempty terminal must stub this separately, because the two properties are
            // unrelated.
            GetCIPulseTimeTerm?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeTerm

        public SetCIPulseTimeTermDelegate SetCIPulseTimeTerm { get; set; }

        void IDaqTask.SetCIPulseTimeTerm(string channel, string data)
        {
            SetCIPulseTimeTerm?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeTerm

        public ResetCIPulseTimeTermDelegate ResetCIPulseTimeTerm { get; set; }

        void IDaqTask.ResetCIPulseTimeTerm(string channel)
        {
            ResetCIPulseTimeTerm?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeTermCfg

        public GetCIPulseTimeTermCfgDelegate GetCIPulseTimeTermCfg { get; set; }

        void IDaqTask.GetCIPulseTimeTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            // Terminal configuration for pulse time is independent of the pulse-frequency
            // configuration, even though both use InputTermCfg2 and the same zero fallback.
            GetCIPulseTimeTermCfg?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeTermCfg

        public SetCIPulseTimeTermCfgDelegate SetCIPulseTimeTermCfg { get; set; }

        void IDaqTask.SetCIPulseTimeTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIPulseTimeTermCfg?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeTermCfg

        public ResetCIPulseTimeTermCfgDelegate ResetCIPulseTimeTermCfg { get; set; }

        void IDaqTask.ResetCIPulseTimeTermCfg(string channel)
        {
            ResetCIPulseTimeTermCfg?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeLogicLvlBehavior

        public GetCIPulseTimeLogicLvlBehaviorDelegate GetCIPulseTimeLogicLvlBehavior { get; set; }

        void IDaqTask.GetCIPulseTimeLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            // Replacing this property mid-test takes effect from the next interface call on. Calls
            // already completed keep the value they received.
            GetCIPulseTimeLogicLvlBehavior?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeLogicLvlBehavior

        public SetCIPulseTimeLogicLvlBehaviorDelegate SetCIPulseTimeLogicLvlBehavior { get; set; }

        void IDaqTask.SetCIPulseTimeLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIPulseTimeLogicLvlBehavior?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeLogicLvlBehavior

        public ResetCIPulseTimeLogicLvlBehaviorDelegate ResetCIPulseTimeLogicLvlBehavior { get; set; }

        void IDaqTask.ResetCIPulseTimeLogicLvlBehavior(string channel)
        {
            ResetCIPulseTimeLogicLvlBehavior?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeDigFltrEnable

        public GetCIPulseTimeDigFltrEnableDelegate GetCIPulseTimeDigFltrEnable { get; set; }

        void IDaqTask.GetCIPulseTimeDigFltrEnable(string channel, out int data)
        {
            data = default(Int32);
            // The fallback 0 cannot be told apart from a stub that reports 0, so a test checking
            // that the code honors a disabled filter does not need a delegate.
            GetCIPulseTimeDigFltrEnable?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeDigFltrEnable

        public SetCIPulseTimeDigFltrEnableDelegate SetCIPulseTimeDigFltrEnable { get; set; }

        void IDaqTask.SetCIPulseTimeDigFltrEnable(string channel, int data)
        {
            SetCIPulseTimeDigFltrEnable?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeDigFltrEnable

        public ResetCIPulseTimeDigFltrEnableDelegate ResetCIPulseTimeDigFltrEnable { get; set; }

        void IDaqTask.ResetCIPulseTimeDigFltrEnable(string channel)
        {
            ResetCIPulseTimeDigFltrEnable?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeDigFltrMinPulseWidth

        public GetCIPulseTimeDigFltrMinPulseWidthDelegate GetCIPulseTimeDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data)
        {
            data = default(double);
            // A NaN or infinity written by a delegate is passed back to the caller unchanged,
            // which lets a test probe how the code under test handles such readings.
            GetCIPulseTimeDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeDigFltrMinPulseWidth

        public SetCIPulseTimeDigFltrMinPulseWidthDelegate SetCIPulseTimeDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIPulseTimeDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeDigFltrMinPulseWidth

        public ResetCIPulseTimeDigFltrMinPulseWidthDelegate ResetCIPulseTimeDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCIPulseTimeDigFltrMinPulseWidth(string channel)
        {
            ResetCIPulseTimeDigFltrMinPulseWidth?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeDigFltrTimebaseSrc

        public GetCIPulseTimeDigFltrTimebaseSrcDelegate GetCIPulseTimeDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data)
        {
            data = default(String);
            // Timebase source is another string attribute with a null fallback. A delegate may
            // return any text, including an empty string, and nothing here checks it.
            GetCIPulseTimeDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeDigFltrTimebaseSrc

        public SetCIPulseTimeDigFltrTimebaseSrcDelegate SetCIPulseTimeDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIPulseTimeDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeDigFltrTimebaseSrc

        public ResetCIPulseTimeDigFltrTimebaseSrcDelegate ResetCIPulseTimeDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCIPulseTimeDigFltrTimebaseSrc(string channel)
        {
            ResetCIPulseTimeDigFltrTimebaseSrc?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeDigFltrTimebaseRate

        public GetCIPulseTimeDigFltrTimebaseRateDelegate GetCIPulseTimeDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data)
        {
            data = default(double);
            GetCIPulseTimeDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeDigFltrTimebaseRate

        public SetCIPulseTimeDigFltrTimebaseRateDelegate SetCIPulseTimeDigFltrTimebaseRate { get; set; }

        /// <summary>
        /// On a DaqTask reference, the same call syntax invokes the delegate property directly and
        /// throws NullReferenceException when it is null. Only the interface path below skips a
        /// missing delegate.
        /// </summary>
        void IDaqTask.SetCIPulseTimeDigFltrTimebaseRate(string channel, double data)
        {
            SetCIPulseTimeDigFltrTimebaseRate?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeDigFltrTimebaseRate

        public ResetCIPulseTimeDigFltrTimebaseRateDelegate ResetCIPulseTimeDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCIPulseTimeDigFltrTimebaseRate(string channel)
        {
            ResetCIPulseTimeDigFltrTimebaseRate?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeDigSyncEnable

        public GetCIPulseTimeDigSyncEnableDelegate GetCIPulseTimeDigSyncEnable { get; set; }

        void IDaqTask.GetCIPulseTimeDigSyncEnable(string channel, out int data)
        {
            data = default(Int32);
            // The preset 0 is replaced only if the delegate runs. A delegate that throws leaves
            // the caller with no value at all, since the exception ends the call.
            GetCIPulseTimeDigSyncEnable?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeDigSyncEnable

        public SetCIPulseTimeDigSyncEnableDelegate SetCIPulseTimeDigSyncEnable { get; set; }

        void IDaqTask.SetCIPulseTimeDigSyncEnable(string channel, int data)
        {
            SetCIPulseTimeDigSyncEnable?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeDigSyncEnable

        public ResetCIPulseTimeDigSyncEnableDelegate ResetCIPulseTimeDigSyncEnable { get; set; }

        void IDaqTask.ResetCIPulseTimeDigSyncEnable(string channel)
        {
            ResetCIPulseTimeDigSyncEnable?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTimeStartEdge

        public GetCIPulseTimeStartEdgeDelegate GetCIPulseTimeStartEdge { get; set; }

        /// <summary>
        /// The pulse-time start edge has its own property. Stubbing the pulse-frequency or
        /// semi-period edge does not change what this getter returns.
        /// </summary>
        void IDaqTask.GetCIPulseTimeStartEdge(string channel, out Edge1 data)
        {
            data = default(Edge1);
            GetCIPulseTimeStartEdge?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTimeStartEdge

        public SetCIPulseTimeStartEdgeDelegate SetCIPulseTimeStartEdge { get; set; }

        void IDaqTask.SetCIPulseTimeStartEdge(string channel, Edge1 data)
        {
            SetCIPulseTimeStartEdge?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTimeStartEdge

        public ResetCIPulseTimeStartEdgeDelegate ResetCIPulseTimeStartEdge { get; set; }

        void IDaqTask.ResetCIPulseTimeStartEdge(string channel)
        {
            ResetCIPulseTimeStartEdge?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTicksTerm

        /// <summary>
        /// The pulse-ticks attributes follow the same pattern, again with null as the unstubbed
        /// terminal name and InputTermCfg2 zero as the unstubbed configuration.
        /// </summary>
        public GetCIPulseTicksTermDelegate GetCIPulseTicksTerm { get; set; }

        void IDaqTask.GetCIPulseTicksTerm(string channel, out string data)
        {
            data = default(String);
            GetCIPulseTicksTerm?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTicksTerm

        public SetCIPulseTicksTermDelegate SetCIPulseTicksTerm { get; set; }

        void IDaqTask.SetCIPulseTicksTerm(string channel, string data)
        {
            SetCIPulseTicksTerm?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTicksTerm

        public ResetCIPulseTicksTermDelegate ResetCIPulseTicksTerm { get; set; }

        void IDaqTask.ResetCIPulseTicksTerm(string channel)
        {
            ResetCIPulseTicksTerm?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTicksTermCfg

        public GetCIPulseTicksTermCfgDelegate GetCIPulseTicksTermCfg { get; set; }

        void IDaqTask.GetCIPulseTicksTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            GetCIPulseTicksTermCfg?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTicksTermCfg

        public SetCIPulseTicksTermCfgDelegate SetCIPulseTicksTermCfg { get; set; }

        void IDaqTask.SetCIPulseTicksTermCfg(string channel, InputTermCfg2 data)
        {
            // The configuration value reaches the delegate as written. A test can record the last
            // value in a field to assert that the code under test chose the intended terminal
            // configuration.
            SetCIPulseTicksTermCfg?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTicksTermCfg

        public ResetCIPulseTicksTermCfgDelegate ResetCIPulseTicksTermCfg { get; set; }

        void IDaqTask.ResetCIPulseTicksTermCfg(string channel)
        {
            ResetCIPulseTicksTermCfg?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTicksLogicLvlBehavior

        public GetCIPulseTicksLogicLvlBehaviorDelegate GetCIPulseTicksLogicLvlBehavior { get; set; }

        void IDaqTask.GetCIPulseTicksLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            GetCIPulseTicksLogicLvlBehavior?.Invoke(channel, out data);
        }

        #endregion

        #region SetCIPulseTicksLogicLvlBehavior

        public SetCIPulseTicksLogicLvlBehaviorDelegate SetCIPulseTicksLogicLvlBehavior { get; set; }

        void IDaqTask.SetCIPulseTicksLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            // As with the other setters, nothing is stored by this class itself. Without a
            // delegate, a later GetCIPulseTicksLogicLvlBehavior still reports the zero value.
            SetCIPulseTicksLogicLvlBehavior?.Invoke(channel, data);
        }

        #endregion

        #region ResetCIPulseTicksLogicLvlBehavior

        public ResetCIPulseTicksLogicLvlBehaviorDelegate ResetCIPulseTicksLogicLvlBehavior { get; set; }

        void IDaqTask.ResetCIPulseTicksLogicLvlBehavior(string channel)
        {
            ResetCIPulseTicksLogicLvlBehavior?.Invoke(channel);
        }

        #endregion

        #region GetCIPulseTicksDigFltrEnable

        public GetCIPulseTicksDigFltrEnableDelegate GetCIPulseTicksDigFltrEnable { get; set; }

        void IDaqTask.GetCIPulseTicksDigFltrEnable(string channel, out int data)
        {
            // This returns 0 when unstubbed, or otherwise whatever the installed delegate writes,
            // for example 1 from (string ch, out int d) => d = 1.
            data = default(Int32);
            GetCIPulseTicksDigFltrEnable?.Invoke(channel, out data);
        }

        #endregion
    }
}
