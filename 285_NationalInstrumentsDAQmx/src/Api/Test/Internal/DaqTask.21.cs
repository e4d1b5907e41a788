/*
 * Each explicit IDaqTask member here forwards its call to a delegate stored in a settable property
 * of the same name, so a caller can script the response to each counter-output call by assigning a
 * delegate. Control always passes straight from the interface method to the matching property's
 * delegate, with no state held between calls and no required call order. When a property is left
 * null, its method does nothing: a getter then hands back a fixed default value and a setter or
 * reset call is silently dropped. Getters pass their out parameter through, so whatever the
 * delegate writes reaches the interface caller.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// Hook for the reset call below. Assign a delegate to observe or react to the call; leave
        /// it null to make the call a no-op. It can be swapped at any time, and the next call uses
        /// whatever value the property holds at that moment.
        /// </summary>
        public DaqTask.ResetCOPulseIdleStateDelegate ResetCOPulseIdleState { get; set; }
        /// <summary>
        /// Explicit interface implementation lets this method share the name ResetCOPulseIdleState
        /// with the property above, which C# would otherwise reject. Callers reach the method only
        /// through an IDaqTask reference; on a DaqTask reference the name resolves to the property.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseIdleState(System.String channel)
        {
            // The null-conditional operator reads the property once, so if it is replaced between
            // the test and the call, the value that was read is the one invoked. The channel,
            // including null, goes to the delegate unchanged with no checks, and any exception the
            // delegate throws reaches the caller.
            ResetCOPulseIdleState?.Invoke(channel);
        }
        /// <summary>
        /// Getter hook for the pulse terminal string. When null, the interface getter below returns
        /// null.
        /// </summary>
        public DaqTask.GetCOPulseTermDelegate GetCOPulseTerm { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseTerm(System.String channel, out System.String data)
        {
            // An out parameter must be assigned on every path before return. With the
            // null-conditional call below, the delegate may not run, so this line is what
            // satisfies the compiler and defines the result when no hook is set: here null.
            data = null;
            // Passing out data hands the delegate the same storage as the caller's variable, so
            // its assignment becomes the result directly. If it assigns a value and then throws,
            // the caller's variable already holds that value.
            GetCOPulseTerm?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseTermDelegate SetCOPulseTerm { get; set; }
        /// <summary>
        /// The incoming string goes to the hook unchanged. Nothing is stored, so a later
        /// GetCOPulseTerm call returns only what its own delegate produces, not this value.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseTerm(System.String channel, System.String data)
        {
            // With no delegate assigned, the value is discarded and no error is raised.
            SetCOPulseTerm?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseTermDelegate ResetCOPulseTerm { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseTerm(System.String channel)
        {
            ResetCOPulseTerm?.Invoke(channel);
        }
        public DaqTask.GetCOPulseTimeUnitsDelegate GetCOPulseTimeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseTimeUnits(System.String channel, out NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data)
        {
            // default of the parameter type is its zero value (zero for an enum), whether or not
            // that matches a named member. It is the result whenever GetCOPulseTimeUnits is unset.
            data = default(NationalInstruments.DAQmx.Api.Internal.TimeUnits2);
            GetCOPulseTimeUnits?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseTimeUnitsDelegate SetCOPulseTimeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseTimeUnits(System.String channel, NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data)
        {
            // The setter receives the value as given. No range or member validation happens here,
            // so an out-of-range enum value reaches the delegate as is.
            SetCOPulseTimeUnits?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseTimeUnitsDelegate ResetCOPulseTimeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseTimeUnits(System.String channel)
        {
            ResetCOPulseTimeUnits?.Invoke(channel);
        }
        /// <summary>
        /// Hooks for the high-time, low-time and initial-delay doubles follow the same get, set and
        /// reset pattern. The getter reports 0.0 when unset.
        /// </summary>
        public DaqTask.GetCOPulseHighTimeDelegate GetCOPulseHighTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseHighTime(System.String channel, out System.Double data)
        {
            // Example: with no delegate assigned, GetCOPulseHighTime yields 0.0. With a delegate
            // that stores 0.0025 into its out argument, the caller receives 0.0025, because the
            // delegate overwrites this preset.
            data = 0.0;
            GetCOPulseHighTime?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseHighTimeDelegate SetCOPulseHighTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseHighTime(System.String channel, System.Double data)
        {
            // NaN, infinity and negative doubles all pass to the delegate unchanged, since nothing
            // here inspects the value.
            SetCOPulseHighTime?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseHighTimeDelegate ResetCOPulseHighTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseHighTime(System.String channel)
        {
            // A reset carries only the channel. Whatever the hook does, such as restoring a stored
            // value, is decided entirely by the assigned delegate.
            ResetCOPulseHighTime?.Invoke(channel);
        }
        public DaqTask.GetCOPulseLowTimeDelegate GetCOPulseLowTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseLowTime(System.String channel, out System.Double data)
        {
            // Preset to 0.0 so an unset hook still produces a defined low time.
            data = 0.0;
            GetCOPulseLowTime?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseLowTimeDelegate SetCOPulseLowTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseLowTime(System.String channel, System.Double data)
        {
            SetCOPulseLowTime?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseLowTimeDelegate ResetCOPulseLowTime { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseLowTime(System.String channel)
        {
            ResetCOPulseLowTime?.Invoke(channel);
        }
        public DaqTask.GetCOPulseTimeInitialDelayDelegate GetCOPulseTimeInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseTimeInitialDelay(System.String channel, out System.Double data)
        {
            // The initial-delay getter follows the same rule: 0.0 unless the delegate writes
            // something else.
            data = 0.0;
            GetCOPulseTimeInitialDelay?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseTimeInitialDelayDelegate SetCOPulseTimeInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseTimeInitialDelay(System.String channel, System.Double data)
        {
            SetCOPulseTimeInitialDelay?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseTimeInitialDelayDelegate ResetCOPulseTimeInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseTimeInitialDelay(System.String channel)
        {
            ResetCOPulseTimeInitialDelay?.Invoke(channel);
        }
        public DaqTask.GetCOPulseDutyCycDelegate GetCOPulseDutyCyc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseDutyCyc(System.String channel, out System.Double data)
        {
            // Duty cycle defaults to 0.0 when unset. Any fraction or out-of-range number the
            // delegate supplies is returned as written.
            data = 0.0;
            GetCOPulseDutyCyc?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseDutyCycDelegate SetCOPulseDutyCyc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseDutyCyc(System.String channel, System.Double data)
        {
            SetCOPulseDutyCyc?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseDutyCycDelegate ResetCOPulseDutyCyc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseDutyCyc(System.String channel)
        {
            ResetCOPulseDutyCyc?.Invoke(channel);
        }
        public DaqTask.GetCOPulseFreqUnitsDelegate GetCOPulseFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseFreqUnits(System.String channel, out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data)
        {
            // Frequency units default to the zero value of their type when no hook is set,
            // matching how the time-units getter behaves.
            data = default(NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2);
            GetCOPulseFreqUnits?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseFreqUnitsDelegate SetCOPulseFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseFreqUnits(System.String channel, NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data)
        {
            SetCOPulseFreqUnits?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseFreqUnitsDelegate ResetCOPulseFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseFreqUnits(System.String channel)
        {
            ResetCOPulseFreqUnits?.Invoke(channel);
        }
        public DaqTask.GetCOPulseFreqDelegate GetCOPulseFreq { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseFreq(System.String channel, out System.Double data)
        {
            // The frequency getter, like every double getter here, starts from 0.0. A test that
            // divides by this result without setting the hook would get infinity or NaN, not an
            // exception.
            data = 0.0;
            GetCOPulseFreq?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseFreqDelegate SetCOPulseFreq { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseFreq(System.String channel, System.Double data)
        {
            SetCOPulseFreq?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseFreqDelegate ResetCOPulseFreq { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseFreq(System.String channel)
        {
            ResetCOPulseFreq?.Invoke(channel);
        }
        public DaqTask.GetCOPulseFreqInitialDelayDelegate GetCOPulseFreqInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseFreqInitialDelay(System.String channel, out System.Double data)
        {
            data = 0.0;
            GetCOPulseFreqInitialDelay?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseFreqInitialDelayDelegate SetCOPulseFreqInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseFreqInitialDelay(System.String channel, System.Double data)
        {
            SetCOPulseFreqInitialDelay?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseFreqInitialDelayDelegate ResetCOPulseFreqInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseFreqInitialDelay(System.String channel)
        {
            ResetCOPulseFreqInitialDelay?.Invoke(channel);
        }
        /// <summary>
        /// Tick-count hooks use UInt32 values, so the result cannot be negative.
        /// </summary>
        public DaqTask.GetCOPulseHighTicksDelegate GetCOPulseHighTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseHighTicks(System.String channel, out System.UInt32 data)
        {
            // Preset to 0, the UInt32 default, used whenever GetCOPulseHighTicks is null.
            data = 0;
            GetCOPulseHighTicks?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseHighTicksDelegate SetCOPulseHighTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseHighTicks(System.String channel, System.UInt32 data)
        {
            // Example: calling the setter with 4000000000 passes that exact UInt32 to the
            // delegate; no conversion to a signed type occurs on this path.
            SetCOPulseHighTicks?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseHighTicksDelegate ResetCOPulseHighTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseHighTicks(System.String channel)
        {
            ResetCOPulseHighTicks?.Invoke(channel);
        }
        public DaqTask.GetCOPulseLowTicksDelegate GetCOPulseLowTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseLowTicks(System.String channel, out System.UInt32 data)
        {
            // Same zero preset for the low-tick count.
            data = 0;
            GetCOPulseLowTicks?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseLowTicksDelegate SetCOPulseLowTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseLowTicks(System.String channel, System.UInt32 data)
        {
            SetCOPulseLowTicks?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseLowTicksDelegate ResetCOPulseLowTicks { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseLowTicks(System.String channel)
        {
            ResetCOPulseLowTicks?.Invoke(channel);
        }
        public DaqTask.GetCOPulseTicksInitialDelayDelegate GetCOPulseTicksInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseTicksInitialDelay(System.String channel, out System.UInt32 data)
        {
            // The tick-based initial delay defaults to 0 when unset.
            data = 0;
            GetCOPulseTicksInitialDelay?.Invoke(channel, out data);
        }
        public DaqTask.SetCOPulseTicksInitialDelayDelegate SetCOPulseTicksInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOPulseTicksInitialDelay(System.String channel, System.UInt32 data)
        {
            SetCOPulseTicksInitialDelay?.Invoke(channel, data);
        }
        public DaqTask.ResetCOPulseTicksInitialDelayDelegate ResetCOPulseTicksInitialDelay { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOPulseTicksInitialDelay(System.String channel)
        {
            ResetCOPulseTicksInitialDelay?.Invoke(channel);
        }
        /// <summary>
        /// String hook for the counter timebase source. When unset, the interface getter returns
        /// null, not an empty string.
        /// </summary>
        public DaqTask.GetCOCtrTimebaseSrcDelegate GetCOCtrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseSrc(System.String channel, out System.String data)
        {
            // Null is the preset, so callers that use the result without checking should assign a
            // delegate that writes a string.
            data = null;
            GetCOCtrTimebaseSrc?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseSrcDelegate SetCOCtrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseSrc(System.String channel, System.String data)
        {
            SetCOCtrTimebaseSrc?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseSrcDelegate ResetCOCtrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseSrc(System.String channel)
        {
            ResetCOCtrTimebaseSrc?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseRateDelegate GetCOCtrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseRate(System.String channel, out System.Double data)
        {
            // Timebase rate defaults to 0.0 when the hook is null.
            data = 0.0;
            GetCOCtrTimebaseRate?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseRateDelegate SetCOCtrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseRate(System.String channel, System.Double data)
        {
            SetCOCtrTimebaseRate?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseRateDelegate ResetCOCtrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseRate(System.String channel)
        {
            ResetCOCtrTimebaseRate?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseActiveEdgeDelegate GetCOCtrTimebaseActiveEdge { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseActiveEdge(System.String channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // The active-edge getter defaults to the zero value of its type when unset.
            data = default(NationalInstruments.DAQmx.Api.Internal.Edge1);
            GetCOCtrTimebaseActiveEdge?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseActiveEdgeDelegate SetCOCtrTimebaseActiveEdge { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseActiveEdge(System.String channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // The edge value is forwarded as given. Whether it names a defined member is up to the
            // delegate.
            SetCOCtrTimebaseActiveEdge?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseActiveEdgeDelegate ResetCOCtrTimebaseActiveEdge { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseActiveEdge(System.String channel)
        {
            ResetCOCtrTimebaseActiveEdge?.Invoke(channel);
        }
        /// <summary>
        /// The enable-style properties here carry an Int32, not a bool, so the delegate receives
        /// and returns raw integers with no mapping between them.
        /// </summary>
        public DaqTask.GetCOCtrTimebaseDigFltrEnableDelegate GetCOCtrTimebaseDigFltrEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseDigFltrEnable(System.String channel, out System.Int32 data)
        {
            // Preset to 0 when no delegate is assigned.
            data = 0;
            GetCOCtrTimebaseDigFltrEnable?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseDigFltrEnableDelegate SetCOCtrTimebaseDigFltrEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseDigFltrEnable(System.String channel, System.Int32 data)
        {
            // Any Int32, including values other than 0 and 1, reaches the delegate unchanged.
            SetCOCtrTimebaseDigFltrEnable?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseDigFltrEnableDelegate ResetCOCtrTimebaseDigFltrEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseDigFltrEnable(System.String channel)
        {
            ResetCOCtrTimebaseDigFltrEnable?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseDigFltrMinPulseWidthDelegate GetCOCtrTimebaseDigFltrMinPulseWidth { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseDigFltrMinPulseWidth(System.String channel, out System.Double data)
        {
            // Minimum pulse width defaults to 0.0 when unset.
            data = 0.0;
            GetCOCtrTimebaseDigFltrMinPulseWidth?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseDigFltrMinPulseWidthDelegate SetCOCtrTimebaseDigFltrMinPulseWidth { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseDigFltrMinPulseWidth(System.String channel, System.Double data)
        {
            SetCOCtrTimebaseDigFltrMinPulseWidth?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseDigFltrMinPulseWidthDelegate ResetCOCtrTimebaseDigFltrMinPulseWidth { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseDigFltrMinPulseWidth(System.String channel)
        {
            ResetCOCtrTimebaseDigFltrMinPulseWidth?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseDigFltrTimebaseSrcDelegate GetCOCtrTimebaseDigFltrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseDigFltrTimebaseSrc(System.String channel, out System.String data)
        {
            // The digital-filter timebase source string defaults to null, like the other string
            // getters in this class.
            data = null;
            GetCOCtrTimebaseDigFltrTimebaseSrc?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseDigFltrTimebaseSrcDelegate SetCOCtrTimebaseDigFltrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseDigFltrTimebaseSrc(System.String channel, System.String data)
        {
            SetCOCtrTimebaseDigFltrTimebaseSrc?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseDigFltrTimebaseSrcDelegate ResetCOCtrTimebaseDigFltrTimebaseSrc { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseDigFltrTimebaseSrc(System.String channel)
        {
            ResetCOCtrTimebaseDigFltrTimebaseSrc?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseDigFltrTimebaseRateDelegate GetCOCtrTimebaseDigFltrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseDigFltrTimebaseRate(System.String channel, out System.Double data)
        {
            // The digital-filter timebase rate defaults to 0.0.
            data = 0.0;
            GetCOCtrTimebaseDigFltrTimebaseRate?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseDigFltrTimebaseRateDelegate SetCOCtrTimebaseDigFltrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseDigFltrTimebaseRate(System.String channel, System.Double data)
        {
            SetCOCtrTimebaseDigFltrTimebaseRate?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseDigFltrTimebaseRateDelegate ResetCOCtrTimebaseDigFltrTimebaseRate { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseDigFltrTimebaseRate(System.String channel)
        {
            ResetCOCtrTimebaseDigFltrTimebaseRate?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseDigSyncEnableDelegate GetCOCtrTimebaseDigSyncEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseDigSyncEnable(System.String channel, out System.Int32 data)
        {
            // The synchronization value is an Int32, preset to 0 for an unset hook.
            data = 0;
            GetCOCtrTimebaseDigSyncEnable?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseDigSyncEnableDelegate SetCOCtrTimebaseDigSyncEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseDigSyncEnable(System.String channel, System.Int32 data)
        {
            SetCOCtrTimebaseDigSyncEnable?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseDigSyncEnableDelegate ResetCOCtrTimebaseDigSyncEnable { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseDigSyncEnable(System.String channel)
        {
            ResetCOCtrTimebaseDigSyncEnable?.Invoke(channel);
        }
        /// <summary>
        /// Getter hook for the current count, a UInt32 that is 0 unless the delegate supplies a
        /// value.
        /// </summary>
        public DaqTask.GetCOCountDelegate GetCOCount { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCount(System.String channel, out System.UInt32 data)
        {
            data = 0;
            // Because each call invokes the delegate again, a delegate that returns a changing
            // number can simulate a count that advances between reads.
            GetCOCount?.Invoke(channel, out data);
        }
        public DaqTask.GetCOOutputStateDelegate GetCOOutputState { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOOutputState(System.String channel, out NationalInstruments.DAQmx.Api.Internal.Level1 data)
        {
            // The output-state getter yields the zero value of its type when no hook is set.
            data = default(NationalInstruments.DAQmx.Api.Internal.Level1);
            GetCOOutputState?.Invoke(channel, out data);
        }
        public DaqTask.GetCOAutoIncrCntDelegate GetCOAutoIncrCnt { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOAutoIncrCnt(System.String channel, out System.UInt32 data)
        {
            // The auto-increment count defaults to 0 when the hook is null.
            data = 0;
            GetCOAutoIncrCnt?.Invoke(channel, out data);
        }
        public DaqTask.SetCOAutoIncrCntDelegate SetCOAutoIncrCnt { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOAutoIncrCnt(System.String channel, System.UInt32 data)
        {
            SetCOAutoIncrCnt?.Invoke(channel, data);
        }
        public DaqTask.ResetCOAutoIncrCntDelegate ResetCOAutoIncrCnt { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOAutoIncrCnt(System.String channel)
        {
            ResetCOAutoIncrCnt?.Invoke(channel);
        }
        public DaqTask.GetCOCtrTimebaseMasterTimebaseDivDelegate GetCOCtrTimebaseMasterTimebaseDiv { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOCtrTimebaseMasterTimebaseDiv(System.String channel, out System.UInt32 data)
        {
            // The divisor getter returns 0 when unset. Code that divides by it would then fail
            // with a divide-by-zero error for integer arithmetic.
            data = 0;
            GetCOCtrTimebaseMasterTimebaseDiv?.Invoke(channel, out data);
        }
        public DaqTask.SetCOCtrTimebaseMasterTimebaseDivDelegate SetCOCtrTimebaseMasterTimebaseDiv { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOCtrTimebaseMasterTimebaseDiv(System.String channel, System.UInt32 data)
        {
            SetCOCtrTimebaseMasterTimebaseDiv?.Invoke(channel, data);
        }
        public DaqTask.ResetCOCtrTimebaseMasterTimebaseDivDelegate ResetCOCtrTimebaseMasterTimebaseDiv { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOCtrTimebaseMasterTimebaseDiv(System.String channel)
        {
            ResetCOCtrTimebaseMasterTimebaseDiv?.Invoke(channel);
        }
        public DaqTask.GetCOPulseDoneDelegate GetCOPulseDone { get; set; }
        /// <summary>
        /// The pulse-done value is a raw Int32, preset to 0. A delegate can return a sequence of
        /// values across calls to emulate a state that changes during polling.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOPulseDone(System.String channel, out System.Int32 data)
        {
            data = 0;
            GetCOPulseDone?.Invoke(channel, out data);
        }
        public DaqTask.GetCOEnableInitialDelayOnRetriggerDelegate GetCOEnableInitialDelayOnRetrigger { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOEnableInitialDelayOnRetrigger(System.String channel, out System.Int32 data)
        {
            // Preset to 0, so retrigger delay appears as 0 unless the hook writes otherwise.
            data = 0;
            GetCOEnableInitialDelayOnRetrigger?.Invoke(channel, out data);
        }
        public DaqTask.SetCOEnableInitialDelayOnRetriggerDelegate SetCOEnableInitialDelayOnRetrigger { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOEnableInitialDelayOnRetrigger(System.String channel, System.Int32 data)
        {
            SetCOEnableInitialDelayOnRetrigger?.Invoke(channel, data);
        }
        public DaqTask.ResetCOEnableInitialDelayOnRetriggerDelegate ResetCOEnableInitialDelayOnRetrigger { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOEnableInitialDelayOnRetrigger(System.String channel)
        {
            ResetCOEnableInitialDelayOnRetrigger?.Invoke(channel);
        }
        public DaqTask.GetCOConstrainedGenModeDelegate GetCOConstrainedGenMode { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOConstrainedGenMode(System.String channel, out NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data)
        {
            // The constrained generation mode defaults to the zero value of its type when unset.
            data = default(NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode);
            GetCOConstrainedGenMode?.Invoke(channel, out data);
        }
        public DaqTask.SetCOConstrainedGenModeDelegate SetCOConstrainedGenMode { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOConstrainedGenMode(System.String channel, NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data)
        {
            SetCOConstrainedGenMode?.Invoke(channel, data);
        }
        public DaqTask.ResetCOConstrainedGenModeDelegate ResetCOConstrainedGenMode { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOConstrainedGenMode(System.String channel)
        {
            ResetCOConstrainedGenMode?.Invoke(channel);
        }
        public DaqTask.GetCOUseOnlyOnBrdMemDelegate GetCOUseOnlyOnBrdMem { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOUseOnlyOnBrdMem(System.String channel, out System.Int32 data)
        {
            // The on-board-memory value is an Int32 preset to 0.
            data = 0;
            GetCOUseOnlyOnBrdMem?.Invoke(channel, out data);
        }
        public DaqTask.SetCOUseOnlyOnBrdMemDelegate SetCOUseOnlyOnBrdMem { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOUseOnlyOnBrdMem(System.String channel, System.Int32 data)
        {
            SetCOUseOnlyOnBrdMem?.Invoke(channel, data);
        }
        public DaqTask.ResetCOUseOnlyOnBrdMemDelegate ResetCOUseOnlyOnBrdMem { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCOUseOnlyOnBrdMem(System.String channel)
        {
            ResetCOUseOnlyOnBrdMem?.Invoke(channel);
        }
        public DaqTask.GetCODataXferMechDelegate GetCODataXferMech { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCODataXferMech(System.String channel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
        {
            // The data transfer mechanism getter returns the zero value of its type if no delegate
            // is set.
            data = default(NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism);
            GetCODataXferMech?.Invoke(channel, out data);
        }
        public DaqTask.SetCODataXferMechDelegate SetCODataXferMech { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCODataXferMech(System.String channel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
        {
            SetCODataXferMech?.Invoke(channel, data);
        }
        public DaqTask.ResetCODataXferMechDelegate ResetCODataXferMech { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCODataXferMech(System.String channel)
        {
            ResetCODataXferMech?.Invoke(channel);
        }
        public DaqTask.GetCODataXferReqCondDelegate GetCODataXferReqCond { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCODataXferReqCond(System.String channel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data)
        {
            // The transfer request condition also falls back to its type's zero value.
            data = default(NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition);
            GetCODataXferReqCond?.Invoke(channel, out data);
        }
        public DaqTask.SetCODataXferReqCondDelegate SetCODataXferReqCond { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCODataXferReqCond(System.String channel, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data)
        {
            SetCODataXferReqCond?.Invoke(channel, data);
        }
        public DaqTask.ResetCODataXferReqCondDelegate ResetCODataXferReqCond { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetCODataXferReqCond(System.String channel)
        {
            ResetCODataXferReqCond?.Invoke(channel);
        }
        public DaqTask.GetCOUsbXferReqSizeDelegate GetCOUsbXferReqSize { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetCOUsbXferReqSize(System.String channel, out System.UInt32 data)
        {
            // The request-size getter yields 0 when unset. The delegate can report any UInt32 up
            // to 4294967295.
            data = 0;
            GetCOUsbXferReqSize?.Invoke(channel, out data);
        }
        public DaqTask.SetCOUsbXferReqSizeDelegate SetCOUsbXferReqSize { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetCOUsbXferReqSize(System.String channel, System.UInt32 data)
        {
            // The size is forwarded exactly as passed, and it is dropped if the setter hook is
            // null.
            SetCOUsbXferReqSize?.Invoke(channel, data);
        }
    }
}
