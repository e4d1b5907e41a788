/*
 * Stands in for the counter-input duty-cycle, angular and linear encoder, and encoder A/B input
 * settings of IDaqTask by forwarding every call to a delegate property of the same name that a
 * caller may assign. Each setting is a trio: a getter with an out parameter, a setter, and a
 * reset, each with its own delegate type and property. Getters first write a default (0, 0.0 or
 * null) into the out parameter and only then invoke the delegate, so an unassigned property yields
 * that default. Setters and resets do nothing when their property is null. No value is stored
 * between calls, so a Set never changes what a later Get returns unless the assigned delegates
 * share state themselves.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    /// <summary>
    /// This class is an Implementation of IDaqTask.
    /// Delegates can be set which will be called in place of the original methods.
    /// </summary>
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Declared as a named delegate type rather than an Action or Func because the getter needs
        /// an out parameter, which the generic delegate types cannot express. A lambda assigned
        /// here must give explicit parameter types, for example (string c, out LogicLvlBehavior d)
        /// =&gt; d = someValue, because C# lambdas with out parameters cannot infer them.
        /// </summary>
        public delegate void GetCIDutyCycleLogicLvlBehaviorDelegate(string channel, out LogicLvlBehavior data);
        /// <summary>
        /// Shares its name with the interface method below; this compiles only because that method
        /// is an explicit interface implementation, so on a DaqTask variable the name resolves to
        /// this property and the method is reachable only through an IDaqTask reference.
        /// </summary>
        public GetCIDutyCycleLogicLvlBehaviorDelegate GetCIDutyCycleLogicLvlBehavior { get; set; }
        /// <summary>
        /// Explicit implementation: callers holding the concrete type cannot invoke this method
        /// directly, they must cast to IDaqTask or receive the object as that interface.
        /// </summary>
        void IDaqTask.GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            // The out parameter has to be definitely assigned before the method returns, and the
            // delegate may be null, so the default is written first; the literal 0 converts
            // implicitly to any enum type, even if no member of LogicLvlBehavior has that value.
            data = 0;
            // The null-conditional operator reads the property once, so the delegate that is
            // tested is the one that is run. When set, the delegate receives the same storage
            // location as data and must assign it, replacing the 0. If several handlers are
            // combined into one delegate, each runs in turn and the last assignment is what the
            // caller sees. An exception from the delegate reaches the caller unchanged.
            GetCIDutyCycleLogicLvlBehavior?.Invoke(channel, out data);
        }

        /// <summary>
        /// Unlike the getter, the setter's value is passed by value, so a lambda for this type can
        /// omit parameter types, e.g. (c, d) =&gt; captured = d.
        /// </summary>
        public delegate void SetCIDutyCycleLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public SetCIDutyCycleLogicLvlBehaviorDelegate SetCIDutyCycleLogicLvlBehavior { get; set; }
        /// <summary>
        /// Only forwards; the value is not kept anywhere, so pairing a Set with a later Get
        /// requires both delegates to share storage captured by the caller.
        /// </summary>
        void IDaqTask.SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            // When the property is null this call is a silent no-op, so an unexpected Set is not
            // detected unless a delegate is assigned to record or reject it.
            SetCIDutyCycleLogicLvlBehavior?.Invoke(channel, data);
        }

        /// <summary>
        /// Resets carry only the channel name, so a delegate that tracks state must decide itself
        /// what value a reset restores.
        /// </summary>
        public delegate void ResetCIDutyCycleLogicLvlBehaviorDelegate(string channel);
        public ResetCIDutyCycleLogicLvlBehaviorDelegate ResetCIDutyCycleLogicLvlBehavior { get; set; }
        /// <summary>
        /// The channel string is passed through as received; null or an empty name is not checked
        /// here and reaches the delegate as is.
        /// </summary>
        void IDaqTask.ResetCIDutyCycleLogicLvlBehavior(string channel)
        {
            // Same no-op behaviour as the setters when nothing is assigned.
            ResetCIDutyCycleLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// The enable flag is an int rather than a bool, so any int value can pass through; the
        /// stub does not map or restrict it.
        /// </summary>
        public delegate void GetCIDutyCycleDigFltrEnableDelegate(string channel, out int data);
        public GetCIDutyCycleDigFltrEnableDelegate GetCIDutyCycleDigFltrEnable { get; set; }
        void IDaqTask.GetCIDutyCycleDigFltrEnable(string channel, out int data)
        {
            // With no delegate assigned the caller reads 0 for this flag.
            data = 0;
            GetCIDutyCycleDigFltrEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Whatever int the caller supplies is handed to the delegate unchanged, including values
        /// other than 0 and 1.
        /// </summary>
        public delegate void SetCIDutyCycleDigFltrEnableDelegate(string channel, int data);
        public SetCIDutyCycleDigFltrEnableDelegate SetCIDutyCycleDigFltrEnable { get; set; }
        void IDaqTask.SetCIDutyCycleDigFltrEnable(string channel, int data)
        {
            SetCIDutyCycleDigFltrEnable?.Invoke(channel, data);
        }

        /// <summary>
        /// Follows the same Get/Set/Reset trio as every other setting in this class; each member of
        /// the trio has its own independent property.
        /// </summary>
        public delegate void ResetCIDutyCycleDigFltrEnableDelegate(string channel);
        public ResetCIDutyCycleDigFltrEnableDelegate ResetCIDutyCycleDigFltrEnable { get; set; }
        void IDaqTask.ResetCIDutyCycleDigFltrEnable(string channel)
        {
            ResetCIDutyCycleDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// A double-valued setting; the getter's default is 0.0.
        /// </summary>
        public delegate void GetCIDutyCycleDigFltrMinPulseWidthDelegate(string channel, out double data);
        public GetCIDutyCycleDigFltrMinPulseWidthDelegate GetCIDutyCycleDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data)
        {
            // 0.0 is written before invoking so a null delegate leaves a defined result. Example:
            // with the delegate (string c, out double d) => d = 2.5e-6 assigned, the caller
            // receives 2.5e-6; without it, 0.0.
            data = 0.0;
            GetCIDutyCycleDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        /// <summary>
        /// The double is forwarded without range checks, so NaN, infinities or negative values
        /// reach the delegate as given.
        /// </summary>
        public delegate void SetCIDutyCycleDigFltrMinPulseWidthDelegate(string channel, double data);
        public SetCIDutyCycleDigFltrMinPulseWidthDelegate SetCIDutyCycleDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIDutyCycleDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public delegate void ResetCIDutyCycleDigFltrMinPulseWidthDelegate(string channel);
        public ResetCIDutyCycleDigFltrMinPulseWidthDelegate ResetCIDutyCycleDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetCIDutyCycleDigFltrMinPulseWidth(string channel)
        {
            ResetCIDutyCycleDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// String-valued setting; its getter defaults to null rather than an empty string.
        /// </summary>
        public delegate void GetCIDutyCycleDigFltrTimebaseSrcDelegate(string channel, out string data);
        public GetCIDutyCycleDigFltrTimebaseSrcDelegate GetCIDutyCycleDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data)
        {
            // null is the only value a caller can receive when no delegate is assigned, so code
            // reading this must handle a null result.
            data = null;
            GetCIDutyCycleDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        /// <summary>
        /// A null or empty string passes straight through to the delegate.
        /// </summary>
        public delegate void SetCIDutyCycleDigFltrTimebaseSrcDelegate(string channel, string data);
        public SetCIDutyCycleDigFltrTimebaseSrcDelegate SetCIDutyCycleDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIDutyCycleDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public delegate void ResetCIDutyCycleDigFltrTimebaseSrcDelegate(string channel);
        public ResetCIDutyCycleDigFltrTimebaseSrcDelegate ResetCIDutyCycleDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetCIDutyCycleDigFltrTimebaseSrc(string channel)
        {
            ResetCIDutyCycleDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// Double-valued setting whose getter defaults to 0.0 like the other double getters here.
        /// </summary>
        public delegate void GetCIDutyCycleDigFltrTimebaseRateDelegate(string channel, out double data);
        public GetCIDutyCycleDigFltrTimebaseRateDelegate GetCIDutyCycleDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data)
        {
            // Default written first so the out parameter is assigned even when the property is
            // null.
            data = 0.0;
            GetCIDutyCycleDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public delegate void SetCIDutyCycleDigFltrTimebaseRateDelegate(string channel, double data);
        public SetCIDutyCycleDigFltrTimebaseRateDelegate SetCIDutyCycleDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetCIDutyCycleDigFltrTimebaseRate(string channel, double data)
        {
            SetCIDutyCycleDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public delegate void ResetCIDutyCycleDigFltrTimebaseRateDelegate(string channel);
        public ResetCIDutyCycleDigFltrTimebaseRateDelegate ResetCIDutyCycleDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetCIDutyCycleDigFltrTimebaseRate(string channel)
        {
            ResetCIDutyCycleDigFltrTimebaseRate?.Invoke(channel);
        }

        /// <summary>
        /// Getter for an Edge1-typed value; the enum default is produced by the literal 0.
        /// </summary>
        public delegate void GetCIDutyCycleStartingEdgeDelegate(string channel, out Edge1 data);
        public GetCIDutyCycleStartingEdgeDelegate GetCIDutyCycleStartingEdge { get; set; }
        void IDaqTask.GetCIDutyCycleStartingEdge(string channel, out Edge1 data)
        {
            // 0 is stored even if Edge1 defines no member with that underlying value, so a caller
            // comparing against named members may match none of them.
            data = 0;
            GetCIDutyCycleStartingEdge?.Invoke(channel, out data);
        }

        public delegate void SetCIDutyCycleStartingEdgeDelegate(string channel, Edge1 data);
        public SetCIDutyCycleStartingEdgeDelegate SetCIDutyCycleStartingEdge { get; set; }
        void IDaqTask.SetCIDutyCycleStartingEdge(string channel, Edge1 data)
        {
            // Forwards the enum as received; undefined enum values cast from integers are not
            // filtered.
            SetCIDutyCycleStartingEdge?.Invoke(channel, data);
        }

        public delegate void ResetCIDutyCycleStartingEdgeDelegate(string channel);
        public ResetCIDutyCycleStartingEdgeDelegate ResetCIDutyCycleStartingEdge { get; set; }
        void IDaqTask.ResetCIDutyCycleStartingEdge(string channel)
        {
            ResetCIDutyCycleStartingEdge?.Invoke(channel);
        }

        /// <summary>
        /// Angular encoder units use AngleUnits2; the getter default is again the zero enum value.
        /// </summary>
        public delegate void GetCIAngEncoderUnitsDelegate(string channel, out AngleUnits2 data);
        public GetCIAngEncoderUnitsDelegate GetCIAngEncoderUnits { get; set; }
        void IDaqTask.GetCIAngEncoderUnits(string channel, out AngleUnits2 data)
        {
            // Default before invocation, as in every getter of this class.
            data = 0;
            GetCIAngEncoderUnits?.Invoke(channel, out data);
        }

        public delegate void SetCIAngEncoderUnitsDelegate(string channel, AngleUnits2 data);
        public SetCIAngEncoderUnitsDelegate SetCIAngEncoderUnits { get; set; }
        void IDaqTask.SetCIAngEncoderUnits(string channel, AngleUnits2 data)
        {
            SetCIAngEncoderUnits?.Invoke(channel, data);
        }

        public delegate void ResetCIAngEncoderUnitsDelegate(string channel);
        public ResetCIAngEncoderUnitsDelegate ResetCIAngEncoderUnits { get; set; }
        void IDaqTask.ResetCIAngEncoderUnits(string channel)
        {
            ResetCIAngEncoderUnits?.Invoke(channel);
        }

        /// <summary>
        /// Pulse count is a uint, so negative values cannot be expressed; the getter default is 0.
        /// </summary>
        public delegate void GetCIAngEncoderPulsesPerRevDelegate(string channel, out uint data);
        public GetCIAngEncoderPulsesPerRevDelegate GetCIAngEncoderPulsesPerRev { get; set; }
        void IDaqTask.GetCIAngEncoderPulsesPerRev(string channel, out uint data)
        {
            // 0 is assigned first; with (string c, out uint d) => d = 1024 assigned, the caller
            // reads 1024, otherwise 0.
            data = 0;
            GetCIAngEncoderPulsesPerRev?.Invoke(channel, out data);
        }

        /// <summary>
        /// The uint is forwarded unchanged; 0 is accepted here without complaint.
        /// </summary>
        public delegate void SetCIAngEncoderPulsesPerRevDelegate(string channel, uint data);
        public SetCIAngEncoderPulsesPerRevDelegate SetCIAngEncoderPulsesPerRev { get; set; }
        void IDaqTask.SetCIAngEncoderPulsesPerRev(string channel, uint data)
        {
            SetCIAngEncoderPulsesPerRev?.Invoke(channel, data);
        }

        public delegate void ResetCIAngEncoderPulsesPerRevDelegate(string channel);
        public ResetCIAngEncoderPulsesPerRevDelegate ResetCIAngEncoderPulsesPerRev { get; set; }
        void IDaqTask.ResetCIAngEncoderPulsesPerRev(string channel)
        {
            ResetCIAngEncoderPulsesPerRev?.Invoke(channel);
        }

        /// <summary>
        /// Initial angle is a double; no unit conversion happens in the stub, the delegate sees
        /// exactly the caller's number.
        /// </summary>
        public delegate void GetCIAngEncoderInitialAngleDelegate(string channel, out double data);
        public GetCIAngEncoderInitialAngleDelegate GetCIAngEncoderInitialAngle { get; set; }
        void IDaqTask.GetCIAngEncoderInitialAngle(string channel, out double data)
        {
            // Unassigned delegate gives 0.0.
            data = 0.0;
            GetCIAngEncoderInitialAngle?.Invoke(channel, out data);
        }

        public delegate void SetCIAngEncoderInitialAngleDelegate(string channel, double data);
        public SetCIAngEncoderInitialAngleDelegate SetCIAngEncoderInitialAngle { get; set; }
        void IDaqTask.SetCIAngEncoderInitialAngle(string channel, double data)
        {
            SetCIAngEncoderInitialAngle?.Invoke(channel, data);
        }

        public delegate void ResetCIAngEncoderInitialAngleDelegate(string channel);
        public ResetCIAngEncoderInitialAngleDelegate ResetCIAngEncoderInitialAngle { get; set; }
        void IDaqTask.ResetCIAngEncoderInitialAngle(string channel)
        {
            ResetCIAngEncoderInitialAngle?.Invoke(channel);
        }

        /// <summary>
        /// Linear encoder units use LengthUnits3, distinct from the angular AngleUnits2 type above.
        /// </summary>
        public delegate void GetCILinEncoderUnitsDelegate(string channel, out LengthUnits3 data);
        public GetCILinEncoderUnitsDelegate GetCILinEncoderUnits { get; set; }
        void IDaqTask.GetCILinEncoderUnits(string channel, out LengthUnits3 data)
        {
            // Zero enum value as default, same caveat as the other enum getters.
            data = 0;
            GetCILinEncoderUnits?.Invoke(channel, out data);
        }

        public delegate void SetCILinEncoderUnitsDelegate(string channel, LengthUnits3 data);
        public SetCILinEncoderUnitsDelegate SetCILinEncoderUnits { get; set; }
        void IDaqTask.SetCILinEncoderUnits(string channel, LengthUnits3 data)
        {
            SetCILinEncoderUnits?.Invoke(channel, data);
        }

        public delegate void ResetCILinEncoderUnitsDelegate(string channel);
        public ResetCILinEncoderUnitsDelegate ResetCILinEncoderUnits { get; set; }
        void IDaqTask.ResetCILinEncoderUnits(string channel)
        {
            ResetCILinEncoderUnits?.Invoke(channel);
        }

        /// <summary>
        /// Distance per pulse is a double passed through with no scaling.
        /// </summary>
        public delegate void GetCILinEncoderDistPerPulseDelegate(string channel, out double data);
        public GetCILinEncoderDistPerPulseDelegate GetCILinEncoderDistPerPulse { get; set; }
        void IDaqTask.GetCILinEncoderDistPerPulse(string channel, out double data)
        {
            // 0.0 is returned when nothing is assigned, which a caller dividing by this value
            // would need to guard against.
            data = 0.0;
            GetCILinEncoderDistPerPulse?.Invoke(channel, out data);
        }

        public delegate void SetCILinEncoderDistPerPulseDelegate(string channel, double data);
        public SetCILinEncoderDistPerPulseDelegate SetCILinEncoderDistPerPulse { get; set; }
        void IDaqTask.SetCILinEncoderDistPerPulse(string channel, double data)
        {
            SetCILinEncoderDistPerPulse?.Invoke(channel, data);
        }

        public delegate void ResetCILinEncoderDistPerPulseDelegate(string channel);
        public ResetCILinEncoderDistPerPulseDelegate ResetCILinEncoderDistPerPulse { get; set; }
        void IDaqTask.ResetCILinEncoderDistPerPulse(string channel)
        {
            ResetCILinEncoderDistPerPulse?.Invoke(channel);
        }

        /// <summary>
        /// Initial position, double-valued, forwarded as given.
        /// </summary>
        public delegate void GetCILinEncoderInitialPosDelegate(string channel, out double data);
        public GetCILinEncoderInitialPosDelegate GetCILinEncoderInitialPos { get; set; }
        void IDaqTask.GetCILinEncoderInitialPos(string channel, out double data)
        {
            data = 0.0;
            GetCILinEncoderInitialPos?.Invoke(channel, out data);
        }

        public delegate void SetCILinEncoderInitialPosDelegate(string channel, double data);
        public SetCILinEncoderInitialPosDelegate SetCILinEncoderInitialPos { get; set; }
        void IDaqTask.SetCILinEncoderInitialPos(string channel, double data)
        {
            SetCILinEncoderInitialPos?.Invoke(channel, data);
        }

        public delegate void ResetCILinEncoderInitialPosDelegate(string channel);
        public ResetCILinEncoderInitialPosDelegate ResetCILinEncoderInitialPos { get; set; }
        void IDaqTask.ResetCILinEncoderInitialPos(string channel)
        {
            ResetCILinEncoderInitialPos?.Invoke(channel);
        }

        /// <summary>
        /// Decoding type uses EncoderType2; getter default is the zero value of that enum.
        /// </summary>
        public delegate void GetCIEncoderDecodingTypeDelegate(string channel, out EncoderType2 data);
        public GetCIEncoderDecodingTypeDelegate GetCIEncoderDecodingType { get; set; }
        void IDaqTask.GetCIEncoderDecodingType(string channel, out EncoderType2 data)
        {
            // Written before invocation so the out parameter is always assigned.
            data = 0;
            GetCIEncoderDecodingType?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderDecodingTypeDelegate(string channel, EncoderType2 data);
        public SetCIEncoderDecodingTypeDelegate SetCIEncoderDecodingType { get; set; }
        void IDaqTask.SetCIEncoderDecodingType(string channel, EncoderType2 data)
        {
            SetCIEncoderDecodingType?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderDecodingTypeDelegate(string channel);
        public ResetCIEncoderDecodingTypeDelegate ResetCIEncoderDecodingType { get; set; }
        void IDaqTask.ResetCIEncoderDecodingType(string channel)
        {
            ResetCIEncoderDecodingType?.Invoke(channel);
        }

        /// <summary>
        /// Terminal name for encoder input A, string-valued, defaulting to null.
        /// </summary>
        public delegate void GetCIEncoderAInputTermDelegate(string channel, out string data);
        public GetCIEncoderAInputTermDelegate GetCIEncoderAInputTerm { get; set; }
        void IDaqTask.GetCIEncoderAInputTerm(string channel, out string data)
        {
            // null when unassigned, matching the other string getters.
            data = null;
            GetCIEncoderAInputTerm?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputTermDelegate(string channel, string data);
        public SetCIEncoderAInputTermDelegate SetCIEncoderAInputTerm { get; set; }
        void IDaqTask.SetCIEncoderAInputTerm(string channel, string data)
        {
            SetCIEncoderAInputTerm?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputTermDelegate(string channel);
        public ResetCIEncoderAInputTermDelegate ResetCIEncoderAInputTerm { get; set; }
        void IDaqTask.ResetCIEncoderAInputTerm(string channel)
        {
            ResetCIEncoderAInputTerm?.Invoke(channel);
        }

        /// <summary>
        /// Terminal configuration uses InputTermCfg2 and defaults to its zero value.
        /// </summary>
        public delegate void GetCIEncoderAInputTermCfgDelegate(string channel, out InputTermCfg2 data);
        public GetCIEncoderAInputTermCfgDelegate GetCIEncoderAInputTermCfg { get; set; }
        void IDaqTask.GetCIEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            // The literal 0 converts to the enum; it may not correspond to any named
            // configuration.
            data = 0;
            GetCIEncoderAInputTermCfg?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public SetCIEncoderAInputTermCfgDelegate SetCIEncoderAInputTermCfg { get; set; }
        void IDaqTask.SetCIEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIEncoderAInputTermCfg?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputTermCfgDelegate(string channel);
        public ResetCIEncoderAInputTermCfgDelegate ResetCIEncoderAInputTermCfg { get; set; }
        void IDaqTask.ResetCIEncoderAInputTermCfg(string channel)
        {
            ResetCIEncoderAInputTermCfg?.Invoke(channel);
        }

        /// <summary>
        /// Logic level behaviour for input A uses the same LogicLvlBehavior type as the duty-cycle
        /// setting at the top, but has its own delegate type and property, so assigning one does
        /// not affect the other.
        /// </summary>
        public delegate void GetCIEncoderAInputLogicLvlBehaviorDelegate(string channel, out LogicLvlBehavior data);
        public GetCIEncoderAInputLogicLvlBehaviorDelegate GetCIEncoderAInputLogicLvlBehavior { get; set; }
        void IDaqTask.GetCIEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = 0;
            GetCIEncoderAInputLogicLvlBehavior?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public SetCIEncoderAInputLogicLvlBehaviorDelegate SetCIEncoderAInputLogicLvlBehavior { get; set; }
        void IDaqTask.SetCIEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIEncoderAInputLogicLvlBehavior?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputLogicLvlBehaviorDelegate(string channel);
        public ResetCIEncoderAInputLogicLvlBehaviorDelegate ResetCIEncoderAInputLogicLvlBehavior { get; set; }
        void IDaqTask.ResetCIEncoderAInputLogicLvlBehavior(string channel)
        {
            ResetCIEncoderAInputLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// Filter enable for input A, int-valued with a 0 default, independent of the duty-cycle
        /// filter enable.
        /// </summary>
        public delegate void GetCIEncoderAInputDigFltrEnableDelegate(string channel, out int data);
        public GetCIEncoderAInputDigFltrEnableDelegate GetCIEncoderAInputDigFltrEnable { get; set; }
        void IDaqTask.GetCIEncoderAInputDigFltrEnable(string channel, out int data)
        {
            data = 0;
            GetCIEncoderAInputDigFltrEnable?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputDigFltrEnableDelegate(string channel, int data);
        public SetCIEncoderAInputDigFltrEnableDelegate SetCIEncoderAInputDigFltrEnable { get; set; }
        void IDaqTask.SetCIEncoderAInputDigFltrEnable(string channel, int data)
        {
            SetCIEncoderAInputDigFltrEnable?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputDigFltrEnableDelegate(string channel);
        public ResetCIEncoderAInputDigFltrEnableDelegate ResetCIEncoderAInputDigFltrEnable { get; set; }
        void IDaqTask.ResetCIEncoderAInputDigFltrEnable(string channel)
        {
            ResetCIEncoderAInputDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// Minimum pulse width for input A, double-valued, default 0.0.
        /// </summary>
        public delegate void GetCIEncoderAInputDigFltrMinPulseWidthDelegate(string channel, out double data);
        public GetCIEncoderAInputDigFltrMinPulseWidthDelegate GetCIEncoderAInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetCIEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            data = 0.0;
            GetCIEncoderAInputDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public SetCIEncoderAInputDigFltrMinPulseWidthDelegate SetCIEncoderAInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetCIEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIEncoderAInputDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputDigFltrMinPulseWidthDelegate(string channel);
        public ResetCIEncoderAInputDigFltrMinPulseWidthDelegate ResetCIEncoderAInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetCIEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            ResetCIEncoderAInputDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// Timebase source for input A, string-valued, default null.
        /// </summary>
        public delegate void GetCIEncoderAInputDigFltrTimebaseSrcDelegate(string channel, out string data);
        public GetCIEncoderAInputDigFltrTimebaseSrcDelegate GetCIEncoderAInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetCIEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            data = null;
            GetCIEncoderAInputDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public SetCIEncoderAInputDigFltrTimebaseSrcDelegate SetCIEncoderAInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetCIEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIEncoderAInputDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputDigFltrTimebaseSrcDelegate(string channel);
        public ResetCIEncoderAInputDigFltrTimebaseSrcDelegate ResetCIEncoderAInputDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetCIEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            ResetCIEncoderAInputDigFltrTimebaseSrc?.Invoke(channel);
        }

        /// <summary>
        /// Timebase rate for input A, double-valued, default 0.0.
        /// </summary>
        public delegate void GetCIEncoderAInputDigFltrTimebaseRateDelegate(string channel, out double data);
        public GetCIEncoderAInputDigFltrTimebaseRateDelegate GetCIEncoderAInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetCIEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            data = 0.0;
            GetCIEncoderAInputDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputDigFltrTimebaseRateDelegate(string channel, double data);
        public SetCIEncoderAInputDigFltrTimebaseRateDelegate SetCIEncoderAInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetCIEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            SetCIEncoderAInputDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputDigFltrTimebaseRateDelegate(string channel);
        public ResetCIEncoderAInputDigFltrTimebaseRateDelegate ResetCIEncoderAInputDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetCIEncoderAInputDigFltrTimebaseRate(string channel)
        {
            ResetCIEncoderAInputDigFltrTimebaseRate?.Invoke(channel);
        }

        /// <summary>
        /// Synchronization enable for input A, an int flag with default 0; any int passes through
        /// the setter.
        /// </summary>
        public delegate void GetCIEncoderAInputDigSyncEnableDelegate(string channel, out int data);
        public GetCIEncoderAInputDigSyncEnableDelegate GetCIEncoderAInputDigSyncEnable { get; set; }
        void IDaqTask.GetCIEncoderAInputDigSyncEnable(string channel, out int data)
        {
            data = 0;
            GetCIEncoderAInputDigSyncEnable?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderAInputDigSyncEnableDelegate(string channel, int data);
        public SetCIEncoderAInputDigSyncEnableDelegate SetCIEncoderAInputDigSyncEnable { get; set; }
        void IDaqTask.SetCIEncoderAInputDigSyncEnable(string channel, int data)
        {
            SetCIEncoderAInputDigSyncEnable?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderAInputDigSyncEnableDelegate(string channel);
        public ResetCIEncoderAInputDigSyncEnableDelegate ResetCIEncoderAInputDigSyncEnable { get; set; }
        void IDaqTask.ResetCIEncoderAInputDigSyncEnable(string channel)
        {
            ResetCIEncoderAInputDigSyncEnable?.Invoke(channel);
        }

        /// <summary>
        /// Input B settings mirror input A one for one, each with its own delegate type and
        /// property, so a delegate assigned for A is never called for B.
        /// </summary>
        public delegate void GetCIEncoderBInputTermDelegate(string channel, out string data);
        public GetCIEncoderBInputTermDelegate GetCIEncoderBInputTerm { get; set; }
        void IDaqTask.GetCIEncoderBInputTerm(string channel, out string data)
        {
            // null is written first so an unassigned property yields null.
            data = null;
            GetCIEncoderBInputTerm?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderBInputTermDelegate(string channel, string data);
        public SetCIEncoderBInputTermDelegate SetCIEncoderBInputTerm { get; set; }
        void IDaqTask.SetCIEncoderBInputTerm(string channel, string data)
        {
            SetCIEncoderBInputTerm?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderBInputTermDelegate(string channel);
        public ResetCIEncoderBInputTermDelegate ResetCIEncoderBInputTerm { get; set; }
        void IDaqTask.ResetCIEncoderBInputTerm(string channel)
        {
            ResetCIEncoderBInputTerm?.Invoke(channel);
        }

        /// <summary>
        /// Terminal configuration for input B, same InputTermCfg2 type and zero default as input A.
        /// </summary>
        public delegate void GetCIEncoderBInputTermCfgDelegate(string channel, out InputTermCfg2 data);
        public GetCIEncoderBInputTermCfgDelegate GetCIEncoderBInputTermCfg { get; set; }
        void IDaqTask.GetCIEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            data = 0;
            GetCIEncoderBInputTermCfg?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderBInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public SetCIEncoderBInputTermCfgDelegate SetCIEncoderBInputTermCfg { get; set; }
        void IDaqTask.SetCIEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIEncoderBInputTermCfg?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderBInputTermCfgDelegate(string channel);
        public ResetCIEncoderBInputTermCfgDelegate ResetCIEncoderBInputTermCfg { get; set; }
        void IDaqTask.ResetCIEncoderBInputTermCfg(string channel)
        {
            ResetCIEncoderBInputTermCfg?.Invoke(channel);
        }

        /// <summary>
        /// Logic level behaviour for input B, zero enum default when unassigned.
        /// </summary>
        public delegate void GetCIEncoderBInputLogicLvlBehaviorDelegate(string channel, out LogicLvlBehavior data);
        public GetCIEncoderBInputLogicLvlBehaviorDelegate GetCIEncoderBInputLogicLvlBehavior { get; set; }
        void IDaqTask.GetCIEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = 0;
            GetCIEncoderBInputLogicLvlBehavior?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderBInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public SetCIEncoderBInputLogicLvlBehaviorDelegate SetCIEncoderBInputLogicLvlBehavior { get; set; }
        void IDaqTask.SetCIEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIEncoderBInputLogicLvlBehavior?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderBInputLogicLvlBehaviorDelegate(string channel);
        public ResetCIEncoderBInputLogicLvlBehaviorDelegate ResetCIEncoderBInputLogicLvlBehavior { get; set; }
        void IDaqTask.ResetCIEncoderBInputLogicLvlBehavior(string channel)
        {
            ResetCIEncoderBInputLogicLvlBehavior?.Invoke(channel);
        }

        /// <summary>
        /// Filter enable for input B, int flag with default 0.
        /// </summary>
        public delegate void GetCIEncoderBInputDigFltrEnableDelegate(string channel, out int data);
        public GetCIEncoderBInputDigFltrEnableDelegate GetCIEncoderBInputDigFltrEnable { get; set; }
        void IDaqTask.GetCIEncoderBInputDigFltrEnable(string channel, out int data)
        {
            data = 0;
            GetCIEncoderBInputDigFltrEnable?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderBInputDigFltrEnableDelegate(string channel, int data);
        public SetCIEncoderBInputDigFltrEnableDelegate SetCIEncoderBInputDigFltrEnable { get; set; }
        void IDaqTask.SetCIEncoderBInputDigFltrEnable(string channel, int data)
        {
            SetCIEncoderBInputDigFltrEnable?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderBInputDigFltrEnableDelegate(string channel);
        public ResetCIEncoderBInputDigFltrEnableDelegate ResetCIEncoderBInputDigFltrEnable { get; set; }
        void IDaqTask.ResetCIEncoderBInputDigFltrEnable(string channel)
        {
            ResetCIEncoderBInputDigFltrEnable?.Invoke(channel);
        }

        /// <summary>
        /// Minimum pulse width for input B, double with default 0.0.
        /// </summary>
        public delegate void GetCIEncoderBInputDigFltrMinPulseWidthDelegate(string channel, out double data);
        public GetCIEncoderBInputDigFltrMinPulseWidthDelegate GetCIEncoderBInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetCIEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            data = 0.0;
            GetCIEncoderBInputDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public delegate void SetCIEncoderBInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public SetCIEncoderBInputDigFltrMinPulseWidthDelegate SetCIEncoderBInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetCIEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIEncoderBInputDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public delegate void ResetCIEncoderBInputDigFltrMinPulseWidthDelegate(string channel);
        public ResetCIEncoderBInputDigFltrMinPulseWidthDelegate ResetCIEncoderBInputDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetCIEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            ResetCIEncoderBInputDigFltrMinPulseWidth?.Invoke(channel);
        }

        /// <summary>
        /// Delegate shape for reading the input B filter timebase source: the channel name in, a
        /// string through an out parameter, so an assigned lambda needs explicit parameter types.
        /// </summary>
        public delegate void GetCIEncoderBInputDigFltrTimebaseSrcDelegate(string channel, out string data);
        /// <summary>
        /// Assignable property holding that delegate; it starts as null, like every delegate
        /// property in this class.
        /// </summary>
        public GetCIEncoderBInputDigFltrTimebaseSrcDelegate GetCIEncoderBInputDigFltrTimebaseSrc { get; set; }
    }
}
