/*
 * Implements IDaqTask members for channel settings by forwarding each explicit interface call to a
 * public delegate property of the same name, so a caller decides a member's behavior by assigning
 * that property. Settings mostly come as a trio: a getter returning its value through an out
 * parameter, a setter passing a value along, and a reset passing only the channel name. When a
 * property is left null, the null-conditional invoke skips the call, so setters and resets do
 * nothing and getters hand back the type's default value. The delegate properties share no state;
 * a handler sees only its arguments and what it captures.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Assign a handler here to record or check what the interface setter receives; while this
        /// stays null, calls made through IDaqTask are dropped without any error.
        /// </summary>
        public SetCIGPSSyncMethodDelegate SetCIGPSSyncMethod { get; set; }

        /// <summary>
        /// Explicit implementation, so this method is reachable only through an IDaqTask reference;
        /// on a DaqTask variable the same name resolves to the delegate property above instead.
        /// </summary>
        void IDaqTask.SetCIGPSSyncMethod(string channel, GpsSignalType1 data)
        {
            // The ?. operator reads the property once and invokes only a non-null delegate, so an
            // unset handler causes no NullReferenceException; channel and data pass through
            // unchanged, with neither checked here.
            SetCIGPSSyncMethod?.Invoke(channel, data);
        }

        /// <summary>
        /// Reset handlers receive only the channel name, so a handler that needs to know what a
        /// reset restores must take it from state it captured itself.
        /// </summary>
        public ResetCIGPSSyncMethodDelegate ResetCIGPSSyncMethod { get; set; }

        void IDaqTask.ResetCIGPSSyncMethod(string channel)
        {
            // A reset with no handler is a no-op rather than an error, matching the setter above.
            ResetCIGPSSyncMethod?.Invoke(channel);
        }

        /// <summary>
        /// A handler assigned here supplies the getter's result; because it is invoked with an out
        /// argument, its target must assign data before returning.
        /// </summary>
        public GetCIGPSSyncSrcDelegate GetCIGPSSyncSrc { get; set; }

        void IDaqTask.GetCIGPSSyncSrc(string channel, out string data)
        {
            // Pre-assigning data meets the C# rule that an out parameter be definitely assigned
            // before return, which the conditional invoke below cannot guarantee on its own; with
            // no handler the caller receives null.
            data = default(string);
            // When a handler exists it overwrites the null assigned above, so the caller sees
            // exactly the handler's value; a handler that writes "x" leaves the caller's variable
            // holding "x".
            GetCIGPSSyncSrc?.Invoke(channel, out data);
        }

        public SetCIGPSSyncSrcDelegate SetCIGPSSyncSrc { get; set; }

        void IDaqTask.SetCIGPSSyncSrc(string channel, string data)
        {
            // A null data string is forwarded as it is; whether that is acceptable is left
            // entirely to the assigned handler.
            SetCIGPSSyncSrc?.Invoke(channel, data);
        }

        public ResetCIGPSSyncSrcDelegate ResetCIGPSSyncSrc { get; set; }

        void IDaqTask.ResetCIGPSSyncSrc(string channel)
        {
            // As with the other resets, the channel name is the only information the handler gets.
            ResetCIGPSSyncSrc?.Invoke(channel);
        }
        /// <summary>
        /// Getter for an AngularVelocityUnits value, backed by this property in the same way as the
        /// string getter above.
        /// </summary>
        public GetCIVelocityAngEncoderUnitsDelegate GetCIVelocityAngEncoderUnits { get; set; }

        void IDaqTask.GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data)
        {
            // default(AngularVelocityUnits) is the enum value whose underlying number is 0,
            // whether or not the enum names a member with that value; that is what callers get
            // with no handler.
            data = default(AngularVelocityUnits);
            GetCIVelocityAngEncoderUnits?.Invoke(channel, out data);
        }

        public SetCIVelocityAngEncoderUnitsDelegate SetCIVelocityAngEncoderUnits { get; set; }

        void IDaqTask.SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data)
        {
            // The enum value is forwarded without checking that it names a defined member, so a
            // cast integer reaches the handler as is.
            SetCIVelocityAngEncoderUnits?.Invoke(channel, data);
        }

        public ResetCIVelocityAngEncoderUnitsDelegate ResetCIVelocityAngEncoderUnits { get; set; }

        void IDaqTask.ResetCIVelocityAngEncoderUnits(string channel)
        {
            ResetCIVelocityAngEncoderUnits?.Invoke(channel);
        }
        /// <summary>
        /// Getter for a uint; with no handler the caller reads 0, which cannot be told apart from a
        /// handler that deliberately returned 0.
        /// </summary>
        public GetCIVelocityAngEncoderPulsesPerRevDelegate GetCIVelocityAngEncoderPulsesPerRev { get; set; }

        void IDaqTask.GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data)
        {
            data = default(uint);
            GetCIVelocityAngEncoderPulsesPerRev?.Invoke(channel, out data);
        }

        /// <summary>
        /// The uint parameter rules out negative values at compile time, so a handler here never
        /// sees one.
        /// </summary>
        public SetCIVelocityAngEncoderPulsesPerRevDelegate SetCIVelocityAngEncoderPulsesPerRev { get; set; }

        void IDaqTask.SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data)
        {
            SetCIVelocityAngEncoderPulsesPerRev?.Invoke(channel, data);
        }

        public ResetCIVelocityAngEncoderPulsesPerRevDelegate ResetCIVelocityAngEncoderPulsesPerRev { get; set; }

        void IDaqTask.ResetCIVelocityAngEncoderPulsesPerRev(string channel)
        {
            // Resetting pulses per revolution forwards only the channel, in the same pattern as
            // every reset in this class.
            ResetCIVelocityAngEncoderPulsesPerRev?.Invoke(channel);
        }
        /// <summary>
        /// This VelocityUnits trio is separate from the AngularVelocityUnits trio above; setting
        /// one handler has no effect on calls to the other.
        /// </summary>
        public GetCIVelocityLinEncoderUnitsDelegate GetCIVelocityLinEncoderUnits { get; set; }

        void IDaqTask.GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data)
        {
            // With no handler, the caller gets the VelocityUnits value whose underlying number is
            // 0.
            data = default(VelocityUnits);
            GetCIVelocityLinEncoderUnits?.Invoke(channel, out data);
        }

        public SetCIVelocityLinEncoderUnitsDelegate SetCIVelocityLinEncoderUnits { get; set; }

        void IDaqTask.SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data)
        {
            SetCIVelocityLinEncoderUnits?.Invoke(channel, data);
        }

        public ResetCIVelocityLinEncoderUnitsDelegate ResetCIVelocityLinEncoderUnits { get; set; }

        void IDaqTask.ResetCIVelocityLinEncoderUnits(string channel)
        {
            ResetCIVelocityLinEncoderUnits?.Invoke(channel);
        }
        /// <summary>
        /// Getter for a double; with no handler the caller reads 0.0.
        /// </summary>
        public GetCIVelocityLinEncoderDistPerPulseDelegate GetCIVelocityLinEncoderDistPerPulse { get; set; }

        void IDaqTask.GetCIVelocityLinEncoderDistPerPulse(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityLinEncoderDistPerPulse?.Invoke(channel, out data);
        }

        public SetCIVelocityLinEncoderDistPerPulseDelegate SetCIVelocityLinEncoderDistPerPulse { get; set; }

        void IDaqTask.SetCIVelocityLinEncoderDistPerPulse(string channel, double data)
        {
            // The double is passed untouched, including zero, negative values, NaN or infinities,
            // because the forwarding adds no range check.
            SetCIVelocityLinEncoderDistPerPulse?.Invoke(channel, data);
        }

        public ResetCIVelocityLinEncoderDistPerPulseDelegate ResetCIVelocityLinEncoderDistPerPulse { get; set; }

        void IDaqTask.ResetCIVelocityLinEncoderDistPerPulse(string channel)
        {
            ResetCIVelocityLinEncoderDistPerPulse?.Invoke(channel);
        }
        /// <summary>
        /// EncoderType2 getter backed by this property; an unset handler yields the zero-valued
        /// EncoderType2.
        /// </summary>
        public GetCIVelocityEncoderDecodingTypeDelegate GetCIVelocityEncoderDecodingType { get; set; }

        void IDaqTask.GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data)
        {
            data = default(EncoderType2);
            GetCIVelocityEncoderDecodingType?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderDecodingTypeDelegate SetCIVelocityEncoderDecodingType { get; set; }

        void IDaqTask.SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data)
        {
            // Any EncoderType2 value, defined or not, is passed straight to the handler.
            SetCIVelocityEncoderDecodingType?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderDecodingTypeDelegate ResetCIVelocityEncoderDecodingType { get; set; }

        void IDaqTask.ResetCIVelocityEncoderDecodingType(string channel)
        {
            ResetCIVelocityEncoderDecodingType?.Invoke(channel);
        }
        /// <summary>
        /// Terminal names are plain strings; from here the A-input group repeats the get, set and
        /// reset trio for term, term configuration, logic level behavior and digital filter
        /// settings.
        /// </summary>
        public GetCIVelocityEncoderAInputTermDelegate GetCIVelocityEncoderAInputTerm { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputTerm(string channel, out string data)
        {
            // Null is what the caller sees for the A-input terminal when no handler is set.
            data = default(string);
            GetCIVelocityEncoderAInputTerm?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputTermDelegate SetCIVelocityEncoderAInputTerm { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputTerm(string channel, string data)
        {
            SetCIVelocityEncoderAInputTerm?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputTermDelegate ResetCIVelocityEncoderAInputTerm { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputTerm(string channel)
        {
            ResetCIVelocityEncoderAInputTerm?.Invoke(channel);
        }
        /// <summary>
        /// InputTermCfg2 getter; with no handler it returns the InputTermCfg2 value whose
        /// underlying number is 0.
        /// </summary>
        public GetCIVelocityEncoderAInputTermCfgDelegate GetCIVelocityEncoderAInputTermCfg { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            GetCIVelocityEncoderAInputTermCfg?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputTermCfgDelegate SetCIVelocityEncoderAInputTermCfg { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIVelocityEncoderAInputTermCfg?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputTermCfgDelegate ResetCIVelocityEncoderAInputTermCfg { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputTermCfg(string channel)
        {
            ResetCIVelocityEncoderAInputTermCfg?.Invoke(channel);
        }
        /// <summary>
        /// LogicLvlBehavior getter, handled like the other enum getters: pre-assigned default, then
        /// overwritten by a handler if one is set.
        /// </summary>
        public GetCIVelocityEncoderAInputLogicLvlBehaviorDelegate GetCIVelocityEncoderAInputLogicLvlBehavior { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            GetCIVelocityEncoderAInputLogicLvlBehavior?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputLogicLvlBehaviorDelegate SetCIVelocityEncoderAInputLogicLvlBehavior { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIVelocityEncoderAInputLogicLvlBehavior?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputLogicLvlBehaviorDelegate ResetCIVelocityEncoderAInputLogicLvlBehavior { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel)
        {
            ResetCIVelocityEncoderAInputLogicLvlBehavior?.Invoke(channel);
        }
        /// <summary>
        /// The filter enable flag is carried as an int, not a bool; the setter accepts any int, and
        /// the getter returns 0 with no handler.
        /// </summary>
        public GetCIVelocityEncoderAInputDigFltrEnableDelegate GetCIVelocityEncoderAInputDigFltrEnable { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputDigFltrEnable(string channel, out int data)
        {
            data = default(int);
            GetCIVelocityEncoderAInputDigFltrEnable?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputDigFltrEnableDelegate SetCIVelocityEncoderAInputDigFltrEnable { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputDigFltrEnable(string channel, int data)
        {
            // Values other than 0 and 1, such as 2 or -1, still reach the handler unchanged, since
            // nothing here limits the int.
            SetCIVelocityEncoderAInputDigFltrEnable?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputDigFltrEnableDelegate ResetCIVelocityEncoderAInputDigFltrEnable { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputDigFltrEnable(string channel)
        {
            ResetCIVelocityEncoderAInputDigFltrEnable?.Invoke(channel);
        }
        /// <summary>
        /// Minimum pulse width is a double getter; unset, the caller reads 0.0.
        /// </summary>
        public GetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate GetCIVelocityEncoderAInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityEncoderAInputDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate SetCIVelocityEncoderAInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            // The width is forwarded with no check, so a zero or negative value reaches the
            // handler.
            SetCIVelocityEncoderAInputDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate ResetCIVelocityEncoderAInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            ResetCIVelocityEncoderAInputDigFltrMinPulseWidth?.Invoke(channel);
        }
        /// <summary>
        /// Timebase source is a string getter; unset, the caller reads null.
        /// </summary>
        public GetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate GetCIVelocityEncoderAInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            data = default(string);
            GetCIVelocityEncoderAInputDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate SetCIVelocityEncoderAInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIVelocityEncoderAInputDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate ResetCIVelocityEncoderAInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            ResetCIVelocityEncoderAInputDigFltrTimebaseSrc?.Invoke(channel);
        }
        /// <summary>
        /// Timebase rate is a double getter; unset, the caller reads 0.0.
        /// </summary>
        public GetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate GetCIVelocityEncoderAInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityEncoderAInputDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate SetCIVelocityEncoderAInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            // The rate is passed on unchecked, the same as the other double setters.
            SetCIVelocityEncoderAInputDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate ResetCIVelocityEncoderAInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel)
        {
            ResetCIVelocityEncoderAInputDigFltrTimebaseRate?.Invoke(channel);
        }
        /// <summary>
        /// The B-input group mirrors the A-input group member for member but uses its own delegate
        /// properties, so a handler set for an A member is never called for the matching B member.
        /// </summary>
        public GetCIVelocityEncoderBInputTermDelegate GetCIVelocityEncoderBInputTerm { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputTerm(string channel, out string data)
        {
            // Null again for the B-input terminal when no handler is set.
            data = default(string);
            GetCIVelocityEncoderBInputTerm?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputTermDelegate SetCIVelocityEncoderBInputTerm { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputTerm(string channel, string data)
        {
            SetCIVelocityEncoderBInputTerm?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputTermDelegate ResetCIVelocityEncoderBInputTerm { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputTerm(string channel)
        {
            ResetCIVelocityEncoderBInputTerm?.Invoke(channel);
        }
        /// <summary>
        /// InputTermCfg2 getter for the B input; unset, it returns the zero-valued InputTermCfg2
        /// like the A-input version.
        /// </summary>
        public GetCIVelocityEncoderBInputTermCfgDelegate GetCIVelocityEncoderBInputTermCfg { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            data = default(InputTermCfg2);
            GetCIVelocityEncoderBInputTermCfg?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputTermCfgDelegate SetCIVelocityEncoderBInputTermCfg { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            SetCIVelocityEncoderBInputTermCfg?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputTermCfgDelegate ResetCIVelocityEncoderBInputTermCfg { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputTermCfg(string channel)
        {
            ResetCIVelocityEncoderBInputTermCfg?.Invoke(channel);
        }
        /// <summary>
        /// LogicLvlBehavior getter for the B input, separate from the A-input property.
        /// </summary>
        public GetCIVelocityEncoderBInputLogicLvlBehaviorDelegate GetCIVelocityEncoderBInputLogicLvlBehavior { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            data = default(LogicLvlBehavior);
            GetCIVelocityEncoderBInputLogicLvlBehavior?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputLogicLvlBehaviorDelegate SetCIVelocityEncoderBInputLogicLvlBehavior { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            SetCIVelocityEncoderBInputLogicLvlBehavior?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputLogicLvlBehaviorDelegate ResetCIVelocityEncoderBInputLogicLvlBehavior { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel)
        {
            ResetCIVelocityEncoderBInputLogicLvlBehavior?.Invoke(channel);
        }
        /// <summary>
        /// B-input filter enable, again an int with 0 as the unset result.
        /// </summary>
        public GetCIVelocityEncoderBInputDigFltrEnableDelegate GetCIVelocityEncoderBInputDigFltrEnable { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputDigFltrEnable(string channel, out int data)
        {
            data = default(int);
            GetCIVelocityEncoderBInputDigFltrEnable?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputDigFltrEnableDelegate SetCIVelocityEncoderBInputDigFltrEnable { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputDigFltrEnable(string channel, int data)
        {
            SetCIVelocityEncoderBInputDigFltrEnable?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputDigFltrEnableDelegate ResetCIVelocityEncoderBInputDigFltrEnable { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputDigFltrEnable(string channel)
        {
            ResetCIVelocityEncoderBInputDigFltrEnable?.Invoke(channel);
        }
        /// <summary>
        /// B-input minimum pulse width as a double; unset, the caller reads 0.0.
        /// </summary>
        public GetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate GetCIVelocityEncoderBInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityEncoderBInputDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate SetCIVelocityEncoderBInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            SetCIVelocityEncoderBInputDigFltrMinPulseWidth?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate ResetCIVelocityEncoderBInputDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            ResetCIVelocityEncoderBInputDigFltrMinPulseWidth?.Invoke(channel);
        }
        /// <summary>
        /// B-input timebase source as a string; unset, the caller reads null.
        /// </summary>
        public GetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate GetCIVelocityEncoderBInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            data = default(string);
            GetCIVelocityEncoderBInputDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate SetCIVelocityEncoderBInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            SetCIVelocityEncoderBInputDigFltrTimebaseSrc?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate ResetCIVelocityEncoderBInputDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            ResetCIVelocityEncoderBInputDigFltrTimebaseSrc?.Invoke(channel);
        }
        /// <summary>
        /// B-input timebase rate as a double; unset, the caller reads 0.0.
        /// </summary>
        public GetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate GetCIVelocityEncoderBInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityEncoderBInputDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        public SetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate SetCIVelocityEncoderBInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            SetCIVelocityEncoderBInputDigFltrTimebaseRate?.Invoke(channel, data);
        }

        public ResetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate ResetCIVelocityEncoderBInputDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel)
        {
            ResetCIVelocityEncoderBInputDigFltrTimebaseRate?.Invoke(channel);
        }
        /// <summary>
        /// Measurement time getter backed by a double; with no handler the caller reads 0.0.
        /// </summary>
        public GetCIVelocityMeasTimeDelegate GetCIVelocityMeasTime { get; set; }

        void IDaqTask.GetCIVelocityMeasTime(string channel, out double data)
        {
            data = default(double);
            GetCIVelocityMeasTime?.Invoke(channel, out data);
        }

        public SetCIVelocityMeasTimeDelegate SetCIVelocityMeasTime { get; set; }

        void IDaqTask.SetCIVelocityMeasTime(string channel, double data)
        {
            // The time value is forwarded without a range check, so zero or negative times reach
            // the handler.
            SetCIVelocityMeasTime?.Invoke(channel, data);
        }

        public ResetCIVelocityMeasTimeDelegate ResetCIVelocityMeasTime { get; set; }

        void IDaqTask.ResetCIVelocityMeasTime(string channel)
        {
            ResetCIVelocityMeasTime?.Invoke(channel);
        }
        /// <summary>
        /// Divisor getter backed by a uint; with no handler the caller reads 0.
        /// </summary>
        public GetCIVelocityDivDelegate GetCIVelocityDiv { get; set; }

        void IDaqTask.GetCIVelocityDiv(string channel, out uint data)
        {
            data = default(uint);
            GetCIVelocityDiv?.Invoke(channel, out data);
        }

        public SetCIVelocityDivDelegate SetCIVelocityDiv { get; set; }

        void IDaqTask.SetCIVelocityDiv(string channel, uint data)
        {
            // A divisor of 0 is forwarded like any other uint, because the forwarding does no
            // arithmetic with it.
            SetCIVelocityDiv?.Invoke(channel, data);
        }

        public ResetCIVelocityDivDelegate ResetCIVelocityDiv { get; set; }

        void IDaqTask.ResetCIVelocityDiv(string channel)
        {
            ResetCIVelocityDiv?.Invoke(channel);
        }
        /// <summary>
        /// TimeUnits3 getter; an unset handler yields the zero-valued TimeUnits3.
        /// </summary>
        public GetCITwoEdgeSepUnitsDelegate GetCITwoEdgeSepUnits { get; set; }

        void IDaqTask.GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data)
        {
            data = default(TimeUnits3);
            GetCITwoEdgeSepUnits?.Invoke(channel, out data);
        }

        public SetCITwoEdgeSepUnitsDelegate SetCITwoEdgeSepUnits { get; set; }

        void IDaqTask.SetCITwoEdgeSepUnits(string channel, TimeUnits3 data)
        {
            SetCITwoEdgeSepUnits?.Invoke(channel, data);
        }

        public ResetCITwoEdgeSepUnitsDelegate ResetCITwoEdgeSepUnits { get; set; }

        void IDaqTask.ResetCITwoEdgeSepUnits(string channel)
        {
            ResetCITwoEdgeSepUnits?.Invoke(channel);
        }
        /// <summary>
        /// First-terminal getter for two-edge separation, returning null when no handler is set.
        /// </summary>
        public GetCITwoEdgeSepFirstTermDelegate GetCITwoEdgeSepFirstTerm { get; set; }

        void IDaqTask.GetCITwoEdgeSepFirstTerm(string channel, out string data)
        {
            data = default(string);
            GetCITwoEdgeSepFirstTerm?.Invoke(channel, out data);
        }

        public SetCITwoEdgeSepFirstTermDelegate SetCITwoEdgeSepFirstTerm { get; set; }

        void IDaqTask.SetCITwoEdgeSepFirstTerm(string channel, string data)
        {
            // The terminal string, null included, passes straight to the handler.
            SetCITwoEdgeSepFirstTerm?.Invoke(channel, data);
        }

        public ResetCITwoEdgeSepFirstTermDelegate ResetCITwoEdgeSepFirstTerm { get; set; }

        void IDaqTask.ResetCITwoEdgeSepFirstTerm(string channel)
        {
            ResetCITwoEdgeSepFirstTerm?.Invoke(channel);
        }
        /// <summary>
        /// Another delegate property of the same kind; assigning it only stores the handler, and
        /// anything that reads this property and invokes it decides when it runs.
        /// </summary>
        public GetCITwoEdgeSepFirstTermCfgDelegate GetCITwoEdgeSepFirstTermCfg { get; set; }
    }
}
