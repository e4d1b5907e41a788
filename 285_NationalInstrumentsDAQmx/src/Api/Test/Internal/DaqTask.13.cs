/*
 * Implements the counter-input period and edge-count attribute calls of IDaqTask by forwarding
 * each call to a delegate that a test assigns through a public property with the same name. Each
 * explicit interface method reads its property when it is called and invokes the delegate with the
 * channel and, for setters, the value. When the property is null, nothing runs and the call simply
 * returns. Getters first write a default into the out parameter (zero for numbers and enums, null
 * for strings), so callers always get a defined value, and a delegate that is assigned overwrites
 * it. Nothing is cached, so tests can swap or clear a property between calls and the next call
 * uses the new value.
 */
using NationalInstruments.DAQmx.Api.Internal;


namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {

        /// <summary>
        /// Holds the hook for setting the period terminal configuration; a test assigns a delegate
        /// here to record or check the channel and InputTermCfg2 value it receives.
        /// </summary>
        public SetCIPeriodTermCfgDelegate SetCIPeriodTermCfg { get; set; }
        /// <summary>
        /// The explicit implementation keeps this interface method apart from the property of the
        /// same name, so production code holding an IDaqTask calls the method while tests only see
        /// and assign the property.
        /// </summary>
        void IDaqTask.SetCIPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            // The null-conditional invoke makes an unassigned hook a silent no-op rather than a
            // NullReferenceException, so a test only wires the calls it cares about.
            SetCIPeriodTermCfg?.Invoke(channel, data);
        }

        /// <summary>
        /// Reset hooks take just the channel, so a test can only observe which channel was reset
        /// and how many times.
        /// </summary>
        public ResetCIPeriodTermCfgDelegate ResetCIPeriodTermCfg { get; set; }
        void IDaqTask.ResetCIPeriodTermCfg(string channel)
        {
            ResetCIPeriodTermCfg?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period input's logic level behavior; it stays null until
        /// a test assigns it.
        /// </summary>
        public GetCIPeriodLogicLvlBehaviorDelegate GetCIPeriodLogicLvlBehavior { get; set; }
        void IDaqTask.GetCIPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            // An out parameter must be definitely assigned on every path, including the one where
            // the hook is null and Invoke never runs; the constant 0 converts implicitly to any
            // enum, so this gives LogicLvlBehavior its zero value.
            data = 0;
            // When the hook is set it receives data as an out argument and must assign it, so
            // whatever it writes replaces the preset 0 that the caller would otherwise see.
            GetCIPeriodLogicLvlBehavior?.Invoke(channel, out data);
        }

        /// <summary>
        /// Setter hooks get the value by value, so a test that captures it sees exactly what the
        /// code under test passed.
        /// </summary>
        public SetCIPeriodLogicLvlBehaviorDelegate SetCIPeriodLogicLvlBehavior { get; set; }
        void IDaqTask.SetCIPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIPeriodLogicLvlBehavior?.Invoke(channel, data);
        }

        /// <summary>
        /// This hook uses an expanded auto-property, but it behaves exactly like the single-line
        /// ones: a plain get and set with no backing logic.
        /// </summary>
        public ResetCIPeriodLogicLvlBehaviorDelegate ResetCIPeriodLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.ResetCIPeriodLogicLvlBehavior(string channel)
        {
            ResetCIPeriodLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period digital filter enable flag, which this interface
        /// exposes as an int rather than a bool.
        /// </summary>
        public GetCIPeriodDigFltrEnableDelegate GetCIPeriodDigFltrEnable { get; set; }
        void IDaqTask.GetCIPeriodDigFltrEnable(string channel, out int data)
        {
            // Presets 0, so a test that never assigns the hook reads the flag as 0; for example,
            // setting the hook to assign 1 makes the same call yield 1.
            data = 0;
            GetCIPeriodDigFltrEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Takes the int flag unchanged; no conversion or range check happens before the value
        /// reaches the hook, so any int, such as -1 or 2, arrives as given.
        /// </summary>
        public SetCIPeriodDigFltrEnableDelegate SetCIPeriodDigFltrEnable { get; set; }
        void IDaqTask.SetCIPeriodDigFltrEnable(string channel, int data)
        {
            SetCIPeriodDigFltrEnable?.Invoke(channel, data);
        }

        public ResetCIPeriodDigFltrEnableDelegate ResetCIPeriodDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.ResetCIPeriodDigFltrEnable(string channel)
        {
            ResetCIPeriodDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period filter's minimum pulse width as a double.
        /// </summary>
        public GetCIPeriodDigFltrMinPulseWidthDelegate GetCIPeriodDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.GetCIPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            // The integer literal 0 is widened to 0.0 for the double out parameter, so an unset
            // hook reports a width of 0.0.
            data = 0;
            GetCIPeriodDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public SetCIPeriodDigFltrMinPulseWidthDelegate SetCIPeriodDigFltrMinPulseWidth
        {
            get;
            set;
        }
        /// <summary>
        /// Passes the double straight through, so NaN or negative widths reach the hook unchanged
        /// and any checking is up to the test.
        /// </summary>
        void IDaqTask.SetCIPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIPeriodDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public ResetCIPeriodDigFltrMinPulseWidthDelegate ResetCIPeriodDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.ResetCIPeriodDigFltrMinPulseWidth(string channel)
        {
            ResetCIPeriodDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period filter timebase source, which comes back as a
        /// string.
        /// </summary>
        public GetCIPeriodDigFltrTimebaseSrcDelegate GetCIPeriodDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.GetCIPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            // Strings default to null rather than an empty string, so code that reads an unset
            // hook must cope with a null result.
            data = null;
            GetCIPeriodDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public SetCIPeriodDigFltrTimebaseSrcDelegate SetCIPeriodDigFltrTimebaseSrc
        {
            get;
            set;
        }
        /// <summary>
        /// A null string passed by the caller is handed to the hook as null; nothing here replaces
        /// it.
        /// </summary>
        void IDaqTask.SetCIPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIPeriodDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public ResetCIPeriodDigFltrTimebaseSrcDelegate ResetCIPeriodDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.ResetCIPeriodDigFltrTimebaseSrc(string channel)
        {
            ResetCIPeriodDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period filter timebase rate as a double.
        /// </summary>
        public GetCIPeriodDigFltrTimebaseRateDelegate GetCIPeriodDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.GetCIPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            // Presets 0.0 for the rate; a hook that writes 20e6, for example, makes a call through
            // IDaqTask return 20e6, and setting the property back to null makes the next call
            // return 0.0 again.
            data = 0;
            GetCIPeriodDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public SetCIPeriodDigFltrTimebaseRateDelegate SetCIPeriodDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.SetCIPeriodDigFltrTimebaseRate(string channel, double data)
        {
            SetCIPeriodDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public ResetCIPeriodDigFltrTimebaseRateDelegate ResetCIPeriodDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.ResetCIPeriodDigFltrTimebaseRate(string channel)
        {
            ResetCIPeriodDigFltrTimebaseRate?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period digital synchronization enable flag, again an int.
        /// </summary>
        public GetCIPeriodDigSyncEnableDelegate GetCIPeriodDigSyncEnable { get; set; }
        void IDaqTask.GetCIPeriodDigSyncEnable(string channel, out int data)
        {
            // Same zero default as the other int flags, so all unset enable flags in this class
            // read as 0.
            data = 0;
            GetCIPeriodDigSyncEnable?.Invoke(channel, out data);
        }

        public SetCIPeriodDigSyncEnableDelegate SetCIPeriodDigSyncEnable { get; set; }
        void IDaqTask.SetCIPeriodDigSyncEnable(string channel, int data)
        {
            SetCIPeriodDigSyncEnable?.Invoke(channel, data);
        }

        public ResetCIPeriodDigSyncEnableDelegate ResetCIPeriodDigSyncEnable { get; set; }
        void IDaqTask.ResetCIPeriodDigSyncEnable(string channel)
        {
            ResetCIPeriodDigSyncEnable?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the starting edge of a period measurement as an Edge1 value.
        /// </summary>
        public GetCIPeriodStartingEdgeDelegate GetCIPeriodStartingEdge { get; set; }
        void IDaqTask.GetCIPeriodStartingEdge(string channel, out Edge1 data)
        {
            // The constant 0 converts to Edge1, so an unset hook yields Edge1's zero value whether
            // or not a named member has that value.
            data = 0;
            GetCIPeriodStartingEdge?.Invoke(channel, out data);
        }

        public SetCIPeriodStartingEdgeDelegate SetCIPeriodStartingEdge { get; set; }
        void IDaqTask.SetCIPeriodStartingEdge(string channel, Edge1 data)
        {
            SetCIPeriodStartingEdge?.Invoke(channel, data);
        }

        public ResetCIPeriodStartingEdgeDelegate ResetCIPeriodStartingEdge { get; set; }
        void IDaqTask.ResetCIPeriodStartingEdge(string channel)
        {
            ResetCIPeriodStartingEdge?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period measurement method, typed as
        /// CounterFrequencyMethod.
        /// </summary>
        public GetCIPeriodMeasMethDelegate GetCIPeriodMeasMeth { get; set; }
        void IDaqTask.GetCIPeriodMeasMeth(string channel, out CounterFrequencyMethod data)
        {
            // Uses the same zero default as the other enum getters, so an unset hook gives
            // CounterFrequencyMethod's zero value.
            data = 0;
            GetCIPeriodMeasMeth?.Invoke(channel, out data);
        }

        public SetCIPeriodMeasMethDelegate SetCIPeriodMeasMeth { get; set; }
        void IDaqTask.SetCIPeriodMeasMeth(string channel, CounterFrequencyMethod data)
        {
            SetCIPeriodMeasMeth?.Invoke(channel, data);
        }

        public ResetCIPeriodMeasMethDelegate ResetCIPeriodMeasMeth { get; set; }
        void IDaqTask.ResetCIPeriodMeasMeth(string channel)
        {
            ResetCIPeriodMeasMeth?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period averaging enable flag as an int.
        /// </summary>
        public GetCIPeriodEnableAveragingDelegate GetCIPeriodEnableAveraging { get; set; }
        void IDaqTask.GetCIPeriodEnableAveraging(string channel, out int data)
        {
            data = 0;
            GetCIPeriodEnableAveraging?.Invoke(channel, out data);
        }

        public SetCIPeriodEnableAveragingDelegate SetCIPeriodEnableAveraging { get; set; }
        void IDaqTask.SetCIPeriodEnableAveraging(string channel, int data)
        {
            SetCIPeriodEnableAveraging?.Invoke(channel, data);
        }

        public ResetCIPeriodEnableAveragingDelegate ResetCIPeriodEnableAveraging { get; set; }
        void IDaqTask.ResetCIPeriodEnableAveraging(string channel)
        {
            ResetCIPeriodEnableAveraging?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period measurement time as a double.
        /// </summary>
        public GetCIPeriodMeasTimeDelegate GetCIPeriodMeasTime { get; set; }
        void IDaqTask.GetCIPeriodMeasTime(string channel, out double data)
        {
            // Presets 0.0 so an unset hook reports a measurement time of zero.
            data = 0;
            GetCIPeriodMeasTime?.Invoke(channel, out data);
        }

        public SetCIPeriodMeasTimeDelegate SetCIPeriodMeasTime { get; set; }
        void IDaqTask.SetCIPeriodMeasTime(string channel, double data)
        {
            SetCIPeriodMeasTime?.Invoke(channel, data);
        }

        public ResetCIPeriodMeasTimeDelegate ResetCIPeriodMeasTime { get; set; }
        void IDaqTask.ResetCIPeriodMeasTime(string channel)
        {
            ResetCIPeriodMeasTime?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the period divisor as an unsigned int.
        /// </summary>
        public GetCIPeriodDivDelegate GetCIPeriodDiv { get; set; }
        void IDaqTask.GetCIPeriodDiv(string channel, out uint data)
        {
            // 0 is a valid uint constant, so no cast is needed; an unset hook reports a divisor of
            // 0.
            data = 0;
            GetCIPeriodDiv?.Invoke(channel, out data);
        }

        public SetCIPeriodDivDelegate SetCIPeriodDiv { get; set; }
        /// <summary>
        /// Because the parameter is uint, negative divisors cannot reach the hook; a caller's cast
        /// such as (uint)-1 arrives as 4294967295.
        /// </summary>
        void IDaqTask.SetCIPeriodDiv(string channel, uint data)
        {
            SetCIPeriodDiv?.Invoke(channel, data);
        }

        public ResetCIPeriodDivDelegate ResetCIPeriodDiv { get; set; }
        void IDaqTask.ResetCIPeriodDiv(string channel)
        {
            ResetCIPeriodDiv?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count input terminal name as a string.
        /// </summary>
        public GetCICountEdgesTermDelegate GetCICountEdgesTerm { get; set; }
        void IDaqTask.GetCICountEdgesTerm(string channel, out string data)
        {
            // Defaults to null like every string getter here, so an unset hook returns no terminal
            // name.
            data = null;
            GetCICountEdgesTerm?.Invoke(channel, out data);
        }

        public SetCICountEdgesTermDelegate SetCICountEdgesTerm { get; set; }
        void IDaqTask.SetCICountEdgesTerm(string channel, string data)
        {
            SetCICountEdgesTerm?.Invoke(channel, data);
        }

        public ResetCICountEdgesTermDelegate ResetCICountEdgesTerm { get; set; }
        void IDaqTask.ResetCICountEdgesTerm(string channel)
        {
            ResetCICountEdgesTerm?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count terminal configuration as InputTermCfg2, the
        /// same enum type the period terminal uses.
        /// </summary>
        public GetCICountEdgesTermCfgDelegate GetCICountEdgesTermCfg { get; set; }
        void IDaqTask.GetCICountEdgesTermCfg(string channel, out InputTermCfg2 data)
        {
            // The zero default matches GetCIPeriodTermCfg's behavior, so both terminal
            // configurations read the same when no hook is set.
            data = 0;
            GetCICountEdgesTermCfg?.Invoke(channel, out data);
        }

        public SetCICountEdgesTermCfgDelegate SetCICountEdgesTermCfg { get; set; }
        void IDaqTask.SetCICountEdgesTermCfg(string channel, InputTermCfg2 data)
        {
            SetCICountEdgesTermCfg?.Invoke(channel, data);
        }

        public ResetCICountEdgesTermCfgDelegate ResetCICountEdgesTermCfg
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesTermCfg(string channel)
        {
            ResetCICountEdgesTermCfg?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count input's logic level behavior.
        /// </summary>
        public GetCICountEdgesLogicLvlBehaviorDelegate GetCICountEdgesLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            // Presets LogicLvlBehavior's zero value, mirroring the period getter, so an unset hook
            // yields the same result for both measurement types.
            data = 0;
            GetCICountEdgesLogicLvlBehavior?.Invoke(channel, out data);
        }

        public SetCICountEdgesLogicLvlBehaviorDelegate SetCICountEdgesLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCICountEdgesLogicLvlBehavior?.Invoke(channel, data);
        }

        public ResetCICountEdgesLogicLvlBehaviorDelegate ResetCICountEdgesLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesLogicLvlBehavior(string channel)
        {
            ResetCICountEdgesLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count digital filter enable flag as an int.
        /// </summary>
        public GetCICountEdgesDigFltrEnableDelegate GetCICountEdgesDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDigFltrEnable(string channel, out int data)
        {
            data = 0;
            GetCICountEdgesDigFltrEnable?.Invoke(channel, out data);
        }

        public SetCICountEdgesDigFltrEnableDelegate SetCICountEdgesDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDigFltrEnable(string channel, int data)
        {
            SetCICountEdgesDigFltrEnable?.Invoke(channel, data);
        }

        public ResetCICountEdgesDigFltrEnableDelegate ResetCICountEdgesDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDigFltrEnable(string channel)
        {
            ResetCICountEdgesDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count filter's minimum pulse width as a double.
        /// </summary>
        public GetCICountEdgesDigFltrMinPulseWidthDelegate GetCICountEdgesDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDigFltrMinPulseWidth(string channel, out double data)
        {
            // Presets 0.0; a hook that assigns 1e-6 makes the call yield 1e-6 instead.
            data = 0;
            GetCICountEdgesDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public SetCICountEdgesDigFltrMinPulseWidthDelegate SetCICountEdgesDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDigFltrMinPulseWidth(string channel, double data)
        {
            SetCICountEdgesDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public ResetCICountEdgesDigFltrMinPulseWidthDelegate ResetCICountEdgesDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDigFltrMinPulseWidth(string channel)
        {
            ResetCICountEdgesDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count filter timebase source string.
        /// </summary>
        public GetCICountEdgesDigFltrTimebaseSrcDelegate GetCICountEdgesDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDigFltrTimebaseSrc(string channel, out string data)
        {
            // Null default, as with the period filter source.
            data = null;
            GetCICountEdgesDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public SetCICountEdgesDigFltrTimebaseSrcDelegate SetCICountEdgesDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDigFltrTimebaseSrc(string channel, string data)
        {
            SetCICountEdgesDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public ResetCICountEdgesDigFltrTimebaseSrcDelegate ResetCICountEdgesDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDigFltrTimebaseSrc(string channel)
        {
            ResetCICountEdgesDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count filter timebase rate as a double.
        /// </summary>
        public GetCICountEdgesDigFltrTimebaseRateDelegate GetCICountEdgesDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDigFltrTimebaseRate(string channel, out double data)
        {
            data = 0;
            GetCICountEdgesDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public SetCICountEdgesDigFltrTimebaseRateDelegate SetCICountEdgesDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDigFltrTimebaseRate(string channel, double data)
        {
            SetCICountEdgesDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public ResetCICountEdgesDigFltrTimebaseRateDelegate ResetCICountEdgesDigFltrTimebaseRate
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDigFltrTimebaseRate(string channel)
        {
            ResetCICountEdgesDigFltrTimebaseRate?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the edge-count digital synchronization enable flag as an int.
        /// </summary>
        public GetCICountEdgesDigSyncEnableDelegate GetCICountEdgesDigSyncEnable
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDigSyncEnable(string channel, out int data)
        {
            data = 0;
            GetCICountEdgesDigSyncEnable?.Invoke(channel, out data);
        }

        public SetCICountEdgesDigSyncEnableDelegate SetCICountEdgesDigSyncEnable
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDigSyncEnable(string channel, int data)
        {
            SetCICountEdgesDigSyncEnable?.Invoke(channel, data);
        }

        public ResetCICountEdgesDigSyncEnableDelegate ResetCICountEdgesDigSyncEnable
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDigSyncEnable(string channel)
        {
            ResetCICountEdgesDigSyncEnable?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count direction as a CountDirection1 value.
        /// </summary>
        public GetCICountEdgesDirDelegate GetCICountEdgesDir { get; set; }
        void IDaqTask.GetCICountEdgesDir(string channel, out CountDirection1 data)
        {
            // The constant 0 converts to CountDirection1, so an unset hook yields that enum's zero
            // value.
            data = 0;
            GetCICountEdgesDir?.Invoke(channel, out data);
        }

        public SetCICountEdgesDirDelegate SetCICountEdgesDir { get; set; }
        /// <summary>
        /// The enum is passed as given; an undefined numeric value cast to CountDirection1 reaches
        /// the hook unchanged because nothing here validates it.
        /// </summary>
        void IDaqTask.SetCICountEdgesDir(string channel, CountDirection1 data)
        {
            SetCICountEdgesDir?.Invoke(channel, data);
        }

        public ResetCICountEdgesDirDelegate ResetCICountEdgesDir { get; set; }
        void IDaqTask.ResetCICountEdgesDir(string channel)
        {
            ResetCICountEdgesDir?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the terminal that sets count direction, returned as a string.
        /// </summary>
        public GetCICountEdgesDirTermDelegate GetCICountEdgesDirTerm
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesDirTerm(string channel, out string data)
        {
            // Defaults to null, so an unset hook returns no direction terminal.
            data = null;
            GetCICountEdgesDirTerm?.Invoke(channel, out data);
        }

        public SetCICountEdgesDirTermDelegate SetCICountEdgesDirTerm
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesDirTerm(string channel, string data)
        {
            SetCICountEdgesDirTerm?.Invoke(channel, data);
        }

        public ResetCICountEdgesDirTermDelegate ResetCICountEdgesDirTerm
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesDirTerm(string channel)
        {
            ResetCICountEdgesDirTerm?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count-direction terminal configuration as InputTermCfg2.
        /// </summary>
        public GetCICountEdgesCountDirTermCfgDelegate GetCICountEdgesCountDirTermCfg
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesCountDirTermCfg(string channel, out InputTermCfg2 data)
        {
            // Zero default, matching the other InputTermCfg2 getters in this class.
            data = 0;
            GetCICountEdgesCountDirTermCfg?.Invoke(channel, out data);
        }

        public SetCICountEdgesCountDirTermCfgDelegate SetCICountEdgesCountDirTermCfg
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesCountDirTermCfg(string channel, InputTermCfg2 data)
        {
            SetCICountEdgesCountDirTermCfg?.Invoke(channel, data);
        }

        public ResetCICountEdgesCountDirTermCfgDelegate ResetCICountEdgesCountDirTermCfg
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesCountDirTermCfg(string channel)
        {
            ResetCICountEdgesCountDirTermCfg?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count-direction input's logic level behavior.
        /// </summary>
        public GetCICountEdgesCountDirLogicLvlBehaviorDelegate GetCICountEdgesCountDirLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesCountDirLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            // Presets LogicLvlBehavior's zero value, like the other logic level getters.
            data = 0;
            GetCICountEdgesCountDirLogicLvlBehavior?.Invoke(channel, out data);
        }

        public SetCICountEdgesCountDirLogicLvlBehaviorDelegate SetCICountEdgesCountDirLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesCountDirLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCICountEdgesCountDirLogicLvlBehavior?.Invoke(channel, data);
        }

        public ResetCICountEdgesCountDirLogicLvlBehaviorDelegate ResetCICountEdgesCountDirLogicLvlBehavior
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesCountDirLogicLvlBehavior(string channel)
        {
            ResetCICountEdgesCountDirLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count-direction digital filter enable flag as an int.
        /// </summary>
        public GetCICountEdgesCountDirDigFltrEnableDelegate GetCICountEdgesCountDirDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesCountDirDigFltrEnable(string channel, out int data)
        {
            // Presets 0 so an unset hook reads the flag as 0.
            data = 0;
            GetCICountEdgesCountDirDigFltrEnable?.Invoke(channel, out data);
        }

        public SetCICountEdgesCountDirDigFltrEnableDelegate SetCICountEdgesCountDirDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.SetCICountEdgesCountDirDigFltrEnable(string channel, int data)
        {
            SetCICountEdgesCountDirDigFltrEnable?.Invoke(channel, data);
        }

        public ResetCICountEdgesCountDirDigFltrEnableDelegate ResetCICountEdgesCountDirDigFltrEnable
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesCountDirDigFltrEnable(string channel)
        {
            ResetCICountEdgesCountDirDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count-direction filter's minimum pulse width as a double.
        /// </summary>
        public GetCICountEdgesCountDirDigFltrMinPulseWidthDelegate GetCICountEdgesCountDirDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, out double data)
        {
            // Presets 0.0; the hook, when set, must overwrite it through the out argument.
            data = 0;
            GetCICountEdgesCountDirDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public SetCICountEdgesCountDirDigFltrMinPulseWidthDelegate SetCICountEdgesCountDirDigFltrMinPulseWidth
        {
            get;
            set;
        }
        /// <summary>
        /// Any double, including 0.0, is forwarded unchanged to the hook.
        /// </summary>
        void IDaqTask.SetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, double data)
        {
            SetCICountEdgesCountDirDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public ResetCICountEdgesCountDirDigFltrMinPulseWidthDelegate ResetCICountEdgesCountDirDigFltrMinPulseWidth
        {
            get;
            set;
        }
        void IDaqTask.ResetCICountEdgesCountDirDigFltrMinPulseWidth(string channel)
        {
            ResetCICountEdgesCountDirDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// Holds the hook for reading the count-direction filter timebase source string.
        /// </summary>
        public GetCICountEdgesCountDirDigFltrTimebaseSrcDelegate GetCICountEdgesCountDirDigFltrTimebaseSrc
        {
            get;
            set;
        }
        void IDaqTask.GetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, out string data)
        {
            // Strings default to null here too, so callers must handle a null source when no hook
            // is set.
            data = null;
            GetCICountEdgesCountDirDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public SetCICountEdgesCountDirDigFltrTimebaseSrcDelegate SetCICountEdgesCountDirDigFltrTimebaseSrc
        {
            get;
            set;
        }
        /// <summary>
        /// Forwards the source string to the hook without trimming or checking it.
        /// </summary>
        void IDaqTask.SetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, string data)
        {
            SetCICountEdgesCountDirDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public ResetCICountEdgesCountDirDigFltrTimebaseSrcDelegate ResetCICountEdgesCountDirDigFltrTimebaseSrc
        {
            get;
            set;
        }
        /// <summary>
        /// Like every reset here, this is a no-op until a test assigns the hook.
        /// </summary>
        void IDaqTask.ResetCICountEdgesCountDirDigFltrTimebaseSrc(string channel)
        {
            ResetCICountEdgesCountDirDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// Holds a delegate for reading the count-direction filter timebase rate; like every hook
        /// here, it stays null until a test assigns it.
        /// </summary>
        public GetCICountEdgesCountDirDigFltrTimebaseRateDelegate GetCICountEdgesCountDirDigFltrTimebaseRate
        {
            get;
            set;
        }
    }
}
