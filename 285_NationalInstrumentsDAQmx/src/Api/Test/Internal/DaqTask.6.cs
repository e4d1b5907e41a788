/*
 * Routes each analog-input sensor attribute call on IDaqTask to a public delegate property of the
 * same name, so whoever builds a DaqTask decides what each call does by assigning those
 * properties. The sensors covered are eddy-current probes, sound pressure, microphones,
 * accelerometers, velocity, force, pressure, torque and bridges. Attributes come as Get, Set and
 * Reset triples, implemented explicitly so they are reached only through an IDaqTask reference,
 * while the same names on the class are the delegate properties. Each forwarder uses a
 * null-conditional Invoke, so an unassigned delegate makes a Set or Reset do nothing and makes a
 * Get return zero. These members keep no state other than the delegates, and they need no call
 * order.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;

    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Handler for reading the probe sensitivity. It is a plain auto-property rather than an
        /// event, so assigning it replaces any earlier handler instead of adding to it, and
        /// assigning null brings back the zero result.
        /// </summary>
        public GetAIEddyCurrentProxProbeSensitivityDelegate GetAIEddyCurrentProxProbeSensitivity { get; set; }
        /// <summary>
        /// The interface method is implemented explicitly so it can share its name with the
        /// property above. On a DaqTask variable the name resolves to the property, and this body
        /// runs only when the object is called through IDaqTask.
        /// </summary>
        void IDaqTask.GetAIEddyCurrentProxProbeSensitivity(string channel, out double data)
        {
            // An out parameter must be assigned on every path before return, and the ?. below
            // skips the call entirely when no handler is set. Zeroing first is therefore required,
            // and it is what the caller sees with no handler.
            data = 0.0;
            // A handler that is set must assign data itself, which overwrites the 0.0. The channel
            // string is passed through as given, null or empty included, with no checks at this
            // level.
            this.GetAIEddyCurrentProxProbeSensitivity?.Invoke(channel, out data);
        }

        /// <summary>
        /// Handler for writes. When it is unset the value is discarded without an exception, and
        /// nothing is stored, so a later Get returns it only if the assigned handlers share some
        /// storage of their own.
        /// </summary>
        public SetAIEddyCurrentProxProbeSensitivityDelegate SetAIEddyCurrentProxProbeSensitivity { get; set; }
        void IDaqTask.SetAIEddyCurrentProxProbeSensitivity(string channel, double data)
        {
            // ?. reads the property once into a temporary before invoking it. If another thread
            // swaps the handler at the same moment, either the old or the new delegate runs, or
            // the call is skipped.
            this.SetAIEddyCurrentProxProbeSensitivity?.Invoke(channel, data);
        }

        /// <summary>
        /// Handler for returning the attribute to its default. Nothing here remembers or restores
        /// an earlier value, so what "default" means is decided entirely by the handler.
        /// </summary>
        public ResetAIEddyCurrentProxProbeSensitivityDelegate ResetAIEddyCurrentProxProbeSensitivity { get; set; }
        void IDaqTask.ResetAIEddyCurrentProxProbeSensitivity(string channel)
        {
            // With no handler assigned, the reset does nothing and returns normally.
            this.ResetAIEddyCurrentProxProbeSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Units getter handler. Its out parameter is an enum, so its fallback is an enum zero
        /// rather than 0.0.
        /// </summary>
        public GetAIEddyCurrentProxProbeSensitivityUnitsDelegate GetAIEddyCurrentProxProbeSensitivityUnits { get; set; }
        void IDaqTask.GetAIEddyCurrentProxProbeSensitivityUnits(
            string channel,
            out EddyCurrentProxProbeSensitivityUnits data)
        {
            // The cast (T)0 gives the enum value whose underlying number is zero. C# permits this
            // whether or not a named member has that number, so with no handler the caller may get
            // a value no named member has.
            data = (EddyCurrentProxProbeSensitivityUnits)0;
            // Any value a handler assigns replaces the zero, including enum numbers outside the
            // declared members, because nothing here validates it.
            this.GetAIEddyCurrentProxProbeSensitivityUnits?.Invoke(channel, out data);
        }

        /// <summary>
        /// Handler for writing the probe sensitivity units. The enum value reaches the handler
        /// exactly as the caller passed it.
        /// </summary>
        public SetAIEddyCurrentProxProbeSensitivityUnitsDelegate SetAIEddyCurrentProxProbeSensitivityUnits { get; set; }
        void IDaqTask.SetAIEddyCurrentProxProbeSensitivityUnits(
            string channel,
            EddyCurrentProxProbeSensitivityUnits data)
        {
            this.SetAIEddyCurrentProxProbeSensitivityUnits?.Invoke(channel, data);
        }

        /// <summary>
        /// Reset handler for the probe sensitivity units. It is kept apart from the sensitivity
        /// reset above, so resetting one does not touch the other.
        /// </summary>
        public ResetAIEddyCurrentProxProbeSensitivityUnitsDelegate ResetAIEddyCurrentProxProbeSensitivityUnits { get; set; }
        void IDaqTask.ResetAIEddyCurrentProxProbeSensitivityUnits(string channel)
        {
            this.ResetAIEddyCurrentProxProbeSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the maximum sound pressure level. It follows the same get pattern,
        /// so an unassigned handler reads as 0.0.
        /// </summary>
        public GetAISoundPressureMaxSoundPressureLvlDelegate GetAISoundPressureMaxSoundPressureLvl { get; set; }

        void IDaqTask.GetAISoundPressureMaxSoundPressureLvl(string channel, out double data)
        {
            // Worked case: with the handler null, calling this through IDaqTask leaves data at
            // 0.0. After a handler that sets data to 2.5 is assigned, the same call yields 2.5.
            data = 0.0;
            this.GetAISoundPressureMaxSoundPressureLvl?.Invoke(channel, out data);
        }

        /// <summary>
        /// Handler for writing the maximum sound pressure level. It receives the channel and value
        /// unchanged.
        /// </summary>
        public SetAISoundPressureMaxSoundPressureLvlDelegate SetAISoundPressureMaxSoundPressureLvl { get; set; }

        void IDaqTask.SetAISoundPressureMaxSoundPressureLvl(string channel, double data)
        {
            this.SetAISoundPressureMaxSoundPressureLvl?.Invoke(channel, data);
        }

        public ResetAISoundPressureMaxSoundPressureLvlDelegate ResetAISoundPressureMaxSoundPressureLvl { get; set; }

        void IDaqTask.ResetAISoundPressureMaxSoundPressureLvl(string channel)
        {
            this.ResetAISoundPressureMaxSoundPressureLvl?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading sound pressure units, typed with the SoundPressureUnits1 enum.
        /// </summary>
        public GetAISoundPressureUnitsDelegate GetAISoundPressureUnits { get; set; }

        void IDaqTask.GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data)
        {
            // The zero fallback is in the SoundPressureUnits1 enum, which is the type the
            // interface signature requires.
            data = (SoundPressureUnits1)0;
            this.GetAISoundPressureUnits?.Invoke(channel, out data);
        }

        public SetAISoundPressureUnitsDelegate SetAISoundPressureUnits { get; set; }
        void IDaqTask.SetAISoundPressureUnits(string channel, SoundPressureUnits1 data)
        {
            this.SetAISoundPressureUnits?.Invoke(channel, data);
        }

        public ResetAISoundPressureUnitsDelegate ResetAISoundPressureUnits { get; set; }

        void IDaqTask.ResetAISoundPressureUnits(string channel)
        {
            this.ResetAISoundPressureUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the sound pressure dB reference. It has its own property, separate
        /// from the acceleration and velocity dB references further down.
        /// </summary>
        public GetAISoundPressuredBRefDelegate GetAISoundPressuredBRef { get; set; }

        void IDaqTask.GetAISoundPressuredBRef(string channel, out double data)
        {
            // Zeroed first so the out parameter is assigned even when the ?. call below is
            // skipped.
            data = 0.0;
            this.GetAISoundPressuredBRef?.Invoke(channel, out data);
        }

        public SetAISoundPressuredBRefDelegate SetAISoundPressuredBRef { get; set; }

        void IDaqTask.SetAISoundPressuredBRef(string channel, double data)
        {
            this.SetAISoundPressuredBRef?.Invoke(channel, data);
        }

        public ResetAISoundPressuredBRefDelegate ResetAISoundPressuredBRef { get; set; }

        void IDaqTask.ResetAISoundPressuredBRef(string channel)
        {
            this.ResetAISoundPressuredBRef?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading microphone sensitivity. Like every double getter here, it reads as
        /// 0.0 when unset.
        /// </summary>
        public GetAIMicrophoneSensitivityDelegate GetAIMicrophoneSensitivity { get; set; }

        void IDaqTask.GetAIMicrophoneSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIMicrophoneSensitivity?.Invoke(channel, out data);
        }

        public SetAIMicrophoneSensitivityDelegate SetAIMicrophoneSensitivity { get; set; }

        void IDaqTask.SetAIMicrophoneSensitivity(string channel, double data)
        {
            this.SetAIMicrophoneSensitivity?.Invoke(channel, data);
        }

        /// <summary>
        /// Reset handler for microphone sensitivity. A null value makes the reset a no-op.
        /// </summary>
        public ResetAIMicrophoneSensitivityDelegate ResetAIMicrophoneSensitivity { get; set; }

        void IDaqTask.ResetAIMicrophoneSensitivity(string channel)
        {
            this.ResetAIMicrophoneSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading acceleration units, typed with AccelUnits2.
        /// </summary>
        public GetAIAccelUnitsDelegate GetAIAccelUnits { get; set; }

        void IDaqTask.GetAIAccelUnits(string channel, out AccelUnits2 data)
        {
            // The fallback is the AccelUnits2 value whose underlying number is zero.
            data = (AccelUnits2)0;
            this.GetAIAccelUnits?.Invoke(channel, out data);
        }

        public SetAIAccelUnitsDelegate SetAIAccelUnits { get; set; }

        void IDaqTask.SetAIAccelUnits(string channel, AccelUnits2 data)
        {
            this.SetAIAccelUnits?.Invoke(channel, data);
        }

        public ResetAIAccelUnitsDelegate ResetAIAccelUnits { get; set; }

        void IDaqTask.ResetAIAccelUnits(string channel)
        {
            this.ResetAIAccelUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the acceleration dB reference. It is independent of the sound
        /// pressure and velocity dB reference handlers.
        /// </summary>
        public GetAIAcceldBRefDelegate GetAIAcceldBRef { get; set; }

        void IDaqTask.GetAIAcceldBRef(string channel, out double data)
        {
            data = 0.0;
            this.GetAIAcceldBRef?.Invoke(channel, out data);
        }

        public SetAIAcceldBRefDelegate SetAIAcceldBRef { get; set; }

        void IDaqTask.SetAIAcceldBRef(string channel, double data)
        {
            this.SetAIAcceldBRef?.Invoke(channel, data);
        }

        public ResetAIAcceldBRefDelegate ResetAIAcceldBRef { get; set; }

        void IDaqTask.ResetAIAcceldBRef(string channel)
        {
            this.ResetAIAcceldBRef?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the 4-wire DC voltage accelerometer sensitivity. It has its own
        /// delegate, separate from the general acceleration sensitivity handler below.
        /// </summary>
        public GetAIAccel4WireDCVoltageSensitivityDelegate GetAIAccel4WireDCVoltageSensitivity { get; set; }

        void IDaqTask.GetAIAccel4WireDCVoltageSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIAccel4WireDCVoltageSensitivity?.Invoke(channel, out data);
        }

        public SetAIAccel4WireDCVoltageSensitivityDelegate SetAIAccel4WireDCVoltageSensitivity { get; set; }

        void IDaqTask.SetAIAccel4WireDCVoltageSensitivity(string channel, double data)
        {
            this.SetAIAccel4WireDCVoltageSensitivity?.Invoke(channel, data);
        }

        public ResetAIAccel4WireDCVoltageSensitivityDelegate ResetAIAccel4WireDCVoltageSensitivity { get; set; }

        void IDaqTask.ResetAIAccel4WireDCVoltageSensitivity(string channel)
        {
            this.ResetAIAccel4WireDCVoltageSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// AccelSensitivityUnits1 is also the type of the general acceleration sensitivity units
        /// further down. Each attribute has its own handler, so assigning one does not affect the
        /// other.
        /// </summary>
        public GetAIAccel4WireDCVoltageSensitivityUnitsDelegate GetAIAccel4WireDCVoltageSensitivityUnits { get; set; }
        void IDaqTask.GetAIAccel4WireDCVoltageSensitivityUnits(
            string channel,
            out AccelSensitivityUnits1 data)
        {
            // The zero fallback is the same enum zero that the general sensitivity units getter
            // returns when it has no handler.
            data = (AccelSensitivityUnits1)0;
            this.GetAIAccel4WireDCVoltageSensitivityUnits?.Invoke(channel, out data);
        }

        public SetAIAccel4WireDCVoltageSensitivityUnitsDelegate SetAIAccel4WireDCVoltageSensitivityUnits { get; set; }
        /// <summary>
        /// Handler invocation for writing 4-wire sensitivity units. The value is forwarded without
        /// any range check.
        /// </summary>
        void IDaqTask.SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data)
        {
            this.SetAIAccel4WireDCVoltageSensitivityUnits?.Invoke(channel, data);
        }

        public ResetAIAccel4WireDCVoltageSensitivityUnitsDelegate ResetAIAccel4WireDCVoltageSensitivityUnits { get; set; }
        void IDaqTask.ResetAIAccel4WireDCVoltageSensitivityUnits(string channel)
        {
            this.ResetAIAccel4WireDCVoltageSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the general acceleration sensitivity.
        /// </summary>
        public GetAIAccelSensitivityDelegate GetAIAccelSensitivity { get; set; }

        void IDaqTask.GetAIAccelSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIAccelSensitivity?.Invoke(channel, out data);
        }

        public SetAIAccelSensitivityDelegate SetAIAccelSensitivity { get; set; }

        void IDaqTask.SetAIAccelSensitivity(string channel, double data)
        {
            this.SetAIAccelSensitivity?.Invoke(channel, data);
        }

        public ResetAIAccelSensitivityDelegate ResetAIAccelSensitivity { get; set; }

        void IDaqTask.ResetAIAccelSensitivity(string channel)
        {
            this.ResetAIAccelSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading general acceleration sensitivity units. It shares its enum type with
        /// the 4-wire version but not its delegate.
        /// </summary>
        public GetAIAccelSensitivityUnitsDelegate GetAIAccelSensitivityUnits { get; set; }

        void IDaqTask.GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data)
        {
            // The zero fallback is the same as in the 4-wire units getter, because both use
            // AccelSensitivityUnits1.
            data = (AccelSensitivityUnits1)0;
            this.GetAIAccelSensitivityUnits?.Invoke(channel, out data);
        }

        public SetAIAccelSensitivityUnitsDelegate SetAIAccelSensitivityUnits { get; set; }
        void IDaqTask.SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data)
        {
            this.SetAIAccelSensitivityUnits?.Invoke(channel, data);
        }

        public ResetAIAccelSensitivityUnitsDelegate ResetAIAccelSensitivityUnits { get; set; }

        void IDaqTask.ResetAIAccelSensitivityUnits(string channel)
        {
            this.ResetAIAccelSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading charge-mode accelerometer sensitivity. It is a third, separate
        /// sensitivity attribute, alongside the 4-wire and general ones.
        /// </summary>
        public GetAIAccelChargeSensitivityDelegate GetAIAccelChargeSensitivity { get; set; }

        void IDaqTask.GetAIAccelChargeSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIAccelChargeSensitivity?.Invoke(channel, out data);
        }

        public SetAIAccelChargeSensitivityDelegate SetAIAccelChargeSensitivity { get; set; }

        void IDaqTask.SetAIAccelChargeSensitivity(string channel, double data)
        {
            this.SetAIAccelChargeSensitivity?.Invoke(channel, data);
        }

        public ResetAIAccelChargeSensitivityDelegate ResetAIAccelChargeSensitivity { get; set; }

        void IDaqTask.ResetAIAccelChargeSensitivity(string channel)
        {
            this.ResetAIAccelChargeSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading charge sensitivity units, typed with AccelChargeSensitivityUnits
        /// rather than the shared AccelSensitivityUnits1.
        /// </summary>
        public GetAIAccelChargeSensitivityUnitsDelegate GetAIAccelChargeSensitivityUnits { get; set; }

        void IDaqTask.GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data)
        {
            // The zero fallback is taken in AccelChargeSensitivityUnits.
            data = (AccelChargeSensitivityUnits)0;
            this.GetAIAccelChargeSensitivityUnits?.Invoke(channel, out data);
        }

        public SetAIAccelChargeSensitivityUnitsDelegate SetAIAccelChargeSensitivityUnits { get; set; }

        void IDaqTask.SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data)
        {
            this.SetAIAccelChargeSensitivityUnits?.Invoke(channel, data);
        }

        public ResetAIAccelChargeSensitivityUnitsDelegate ResetAIAccelChargeSensitivityUnits { get; set; }

        void IDaqTask.ResetAIAccelChargeSensitivityUnits(string channel)
        {
            this.ResetAIAccelChargeSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading velocity units, typed with VelocityUnits.
        /// </summary>
        public GetAIVelocityUnitsDelegate GetAIVelocityUnits { get; set; }
        void IDaqTask.GetAIVelocityUnits(string channel, out VelocityUnits data)
        {
            data = (VelocityUnits)0;
            this.GetAIVelocityUnits?.Invoke(channel, out data);
        }

        public SetAIVelocityUnitsDelegate SetAIVelocityUnits { get; set; }

        void IDaqTask.SetAIVelocityUnits(string channel, VelocityUnits data)
        {
            this.SetAIVelocityUnits?.Invoke(channel, data);
        }

        public ResetAIVelocityUnitsDelegate ResetAIVelocityUnits { get; set; }

        void IDaqTask.ResetAIVelocityUnits(string channel)
        {
            this.ResetAIVelocityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the IEPE velocity sensor dB reference.
        /// </summary>
        public GetAIVelocityIEPESensordBRefDelegate GetAIVelocityIEPESensordBRef { get; set; }

        void IDaqTask.GetAIVelocityIEPESensordBRef(string channel, out double data)
        {
            // 0.0 is what the caller receives when this handler is unset.
            data = 0.0;
            this.GetAIVelocityIEPESensordBRef?.Invoke(channel, out data);
        }

        public SetAIVelocityIEPESensordBRefDelegate SetAIVelocityIEPESensordBRef { get; set; }

        void IDaqTask.SetAIVelocityIEPESensordBRef(string channel, double data)
        {
            this.SetAIVelocityIEPESensordBRef?.Invoke(channel, data);
        }

        public ResetAIVelocityIEPESensordBRefDelegate ResetAIVelocityIEPESensordBRef { get; set; }

        void IDaqTask.ResetAIVelocityIEPESensordBRef(string channel)
        {
            this.ResetAIVelocityIEPESensordBRef?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading IEPE velocity sensor sensitivity.
        /// </summary>
        public GetAIVelocityIEPESensorSensitivityDelegate GetAIVelocityIEPESensorSensitivity { get; set; }

        void IDaqTask.GetAIVelocityIEPESensorSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIVelocityIEPESensorSensitivity?.Invoke(channel, out data);
        }

        public SetAIVelocityIEPESensorSensitivityDelegate SetAIVelocityIEPESensorSensitivity { get; set; }

        void IDaqTask.SetAIVelocityIEPESensorSensitivity(string channel, double data)
        {
            this.SetAIVelocityIEPESensorSensitivity?.Invoke(channel, data);
        }

        public ResetAIVelocityIEPESensorSensitivityDelegate ResetAIVelocityIEPESensorSensitivity { get; set; }

        void IDaqTask.ResetAIVelocityIEPESensorSensitivity(string channel)
        {
            this.ResetAIVelocityIEPESensorSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading IEPE velocity sensitivity units, typed with
        /// VelocityIEPESensorSensitivityUnits.
        /// </summary>
        public GetAIVelocityIEPESensorSensitivityUnitsDelegate GetAIVelocityIEPESensorSensitivityUnits { get; set; }

        void IDaqTask.GetAIVelocityIEPESensorSensitivityUnits(
            string channel,
            out VelocityIEPESensorSensitivityUnits data)
        {
            // The fallback is that enum's underlying zero, assigned before the handler gets a
            // chance to overwrite it.
            data = (VelocityIEPESensorSensitivityUnits)0;
            this.GetAIVelocityIEPESensorSensitivityUnits?.Invoke(channel, out data);
        }

        public SetAIVelocityIEPESensorSensitivityUnitsDelegate SetAIVelocityIEPESensorSensitivityUnits { get; set; }
        void IDaqTask.SetAIVelocityIEPESensorSensitivityUnits(
            string channel,
            VelocityIEPESensorSensitivityUnits data)
        {
            this.SetAIVelocityIEPESensorSensitivityUnits?.Invoke(channel, data);
        }

        public ResetAIVelocityIEPESensorSensitivityUnitsDelegate ResetAIVelocityIEPESensorSensitivityUnits { get; set; }

        void IDaqTask.ResetAIVelocityIEPESensorSensitivityUnits(string channel)
        {
            this.ResetAIVelocityIEPESensorSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading force units, typed with ForceUnits.
        /// </summary>
        public GetAIForceUnitsDelegate GetAIForceUnits { get; set; }
        void IDaqTask.GetAIForceUnits(string channel, out ForceUnits data)
        {
            data = (ForceUnits)0;
            this.GetAIForceUnits?.Invoke(channel, out data);
        }

        public SetAIForceUnitsDelegate SetAIForceUnits { get; set; }

        void IDaqTask.SetAIForceUnits(string channel, ForceUnits data)
        {
            this.SetAIForceUnits?.Invoke(channel, data);
        }

        public ResetAIForceUnitsDelegate ResetAIForceUnits { get; set; }

        void IDaqTask.ResetAIForceUnits(string channel)
        {
            this.ResetAIForceUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading IEPE force sensor sensitivity.
        /// </summary>
        public GetAIForceIEPESensorSensitivityDelegate GetAIForceIEPESensorSensitivity { get; set; }

        void IDaqTask.GetAIForceIEPESensorSensitivity(string channel, out double data)
        {
            data = 0.0;
            this.GetAIForceIEPESensorSensitivity?.Invoke(channel, out data);
        }

        public SetAIForceIEPESensorSensitivityDelegate SetAIForceIEPESensorSensitivity { get; set; }
        void IDaqTask.SetAIForceIEPESensorSensitivity(string channel, double data)
        {
            this.SetAIForceIEPESensorSensitivity?.Invoke(channel, data);
        }

        public ResetAIForceIEPESensorSensitivityDelegate ResetAIForceIEPESensorSensitivity { get; set; }

        void IDaqTask.ResetAIForceIEPESensorSensitivity(string channel)
        {
            this.ResetAIForceIEPESensorSensitivity?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading IEPE force sensitivity units, typed with
        /// ForceIEPESensorSensitivityUnits.
        /// </summary>
        public GetAIForceIEPESensorSensitivityUnitsDelegate GetAIForceIEPESensorSensitivityUnits { get; set; }
        void IDaqTask.GetAIForceIEPESensorSensitivityUnits(
            string channel,
            out ForceIEPESensorSensitivityUnits data)
        {
            // Enum zero fallback, so the out parameter is assigned on the path where no handler is
            // set.
            data = (ForceIEPESensorSensitivityUnits)0;
            this.GetAIForceIEPESensorSensitivityUnits?.Invoke(channel, out data);
        }

        public SetAIForceIEPESensorSensitivityUnitsDelegate SetAIForceIEPESensorSensitivityUnits { get; set; }
        void IDaqTask.SetAIForceIEPESensorSensitivityUnits(
            string channel,
            ForceIEPESensorSensitivityUnits data)
        {
            this.SetAIForceIEPESensorSensitivityUnits?.Invoke(channel, data);
        }

        public ResetAIForceIEPESensorSensitivityUnitsDelegate ResetAIForceIEPESensorSensitivityUnits { get; set; }

        void IDaqTask.ResetAIForceIEPESensorSensitivityUnits(string channel)
        {
            this.ResetAIForceIEPESensorSensitivityUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading pressure units, typed with PressureUnits.
        /// </summary>
        public GetAIPressureUnitsDelegate GetAIPressureUnits { get; set; }

        void IDaqTask.GetAIPressureUnits(string channel, out PressureUnits data)
        {
            data = (PressureUnits)0;
            this.GetAIPressureUnits?.Invoke(channel, out data);
        }

        public SetAIPressureUnitsDelegate SetAIPressureUnits { get; set; }

        void IDaqTask.SetAIPressureUnits(string channel, PressureUnits data)
        {
            this.SetAIPressureUnits?.Invoke(channel, data);
        }

        public ResetAIPressureUnitsDelegate ResetAIPressureUnits { get; set; }

        void IDaqTask.ResetAIPressureUnits(string channel)
        {
            this.ResetAIPressureUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading torque units, typed with TorqueUnits.
        /// </summary>
        public GetAITorqueUnitsDelegate GetAITorqueUnits { get; set; }

        void IDaqTask.GetAITorqueUnits(string channel, out TorqueUnits data)
        {
            data = (TorqueUnits)0;
            this.GetAITorqueUnits?.Invoke(channel, out data);
        }

        public SetAITorqueUnitsDelegate SetAITorqueUnits { get; set; }

        void IDaqTask.SetAITorqueUnits(string channel, TorqueUnits data)
        {
            this.SetAITorqueUnits?.Invoke(channel, data);
        }

        public ResetAITorqueUnitsDelegate ResetAITorqueUnits { get; set; }

        void IDaqTask.ResetAITorqueUnits(string channel)
        {
            this.ResetAITorqueUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading bridge units. The bridge units, electrical units and physical units
        /// attributes that follow each have their own handler and their own enum type.
        /// </summary>
        public GetAIBridgeUnitsDelegate GetAIBridgeUnits { get; set; }

        void IDaqTask.GetAIBridgeUnits(string channel, out BridgeUnits data)
        {
            // The fallback is the BridgeUnits value whose underlying number is zero.
            data = (BridgeUnits)0;
            this.GetAIBridgeUnits?.Invoke(channel, out data);
        }

        public SetAIBridgeUnitsDelegate SetAIBridgeUnits { get; set; }

        void IDaqTask.SetAIBridgeUnits(string channel, BridgeUnits data)
        {
            this.SetAIBridgeUnits?.Invoke(channel, data);
        }

        public ResetAIBridgeUnitsDelegate ResetAIBridgeUnits { get; set; }

        void IDaqTask.ResetAIBridgeUnits(string channel)
        {
            this.ResetAIBridgeUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading bridge electrical units. Assigning it has no effect on the
        /// BridgeUnits or physical units handlers.
        /// </summary>
        public GetAIBridgeElectricalUnitsDelegate GetAIBridgeElectricalUnits { get; set; }
        void IDaqTask.GetAIBridgeElectricalUnits(string channel, out BridgeElectricalUnits data)
        {
            data = (BridgeElectricalUnits)0;
            this.GetAIBridgeElectricalUnits?.Invoke(channel, out data);
        }

        public SetAIBridgeElectricalUnitsDelegate SetAIBridgeElectricalUnits { get; set; }
        void IDaqTask.SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data)
        {
            this.SetAIBridgeElectricalUnits?.Invoke(channel, data);
        }

        public ResetAIBridgeElectricalUnitsDelegate ResetAIBridgeElectricalUnits { get; set; }

        void IDaqTask.ResetAIBridgeElectricalUnits(string channel)
        {
            this.ResetAIBridgeElectricalUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading bridge physical units, typed with BridgePhysicalUnits.
        /// </summary>
        public GetAIBridgePhysicalUnitsDelegate GetAIBridgePhysicalUnits { get; set; }
        void IDaqTask.GetAIBridgePhysicalUnits(string channel, out BridgePhysicalUnits data)
        {
            data = (BridgePhysicalUnits)0;
            this.GetAIBridgePhysicalUnits?.Invoke(channel, out data);
        }

        public SetAIBridgePhysicalUnitsDelegate SetAIBridgePhysicalUnits { get; set; }
        void IDaqTask.SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data)
        {
            this.SetAIBridgePhysicalUnits?.Invoke(channel, data);
        }

        public ResetAIBridgePhysicalUnitsDelegate ResetAIBridgePhysicalUnits { get; set; }

        void IDaqTask.ResetAIBridgePhysicalUnits(string channel)
        {
            this.ResetAIBridgePhysicalUnits?.Invoke(channel);
        }

        /// <summary>
        /// Handler for reading the bridge scale type, typed with ScaleType4.
        /// </summary>
        public GetAIBridgeScaleTypeDelegate GetAIBridgeScaleType { get; set; }

        void IDaqTask.GetAIBridgeScaleType(string channel, out ScaleType4 data)
        {
            // With no handler assigned, the caller receives the ScaleType4 value whose underlying
            // number is zero.
            data = (ScaleType4)0;
            this.GetAIBridgeScaleType?.Invoke(channel, out data);
        }

        /// <summary>
        /// Handler property for writing the bridge scale type. Like every property here, it is
        /// public and settable, and setting it to null means no handler runs for that call.
        /// </summary>
        public SetAIBridgeScaleTypeDelegate SetAIBridgeScaleType { get; set; }
    }
}
