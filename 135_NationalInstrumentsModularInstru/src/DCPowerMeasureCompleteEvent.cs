using System;
using System.Linq;
using System.Text;

using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver Measure Complete event as a sub object containing methods of the NI-DCPower instrument driver event operation class.
    /// </summary>
    public sealed class DCPowerMeasureCompleteEvent : DCPowerSubObject
    {
        /// <summary>
        /// This identifier is passed to Impl.WaitForEvent to select the Measure Complete event.
        /// </summary>
        private const int MeasureCompleteEventId = 1031;

        private DCPowerMeasureCompleteEventPulse _pulse;

        /// <summary>
        /// Builds the instrument driver Measure Complete Event sub object that belongs to the NI-DCPower instrument driver object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerMeasureCompleteEvent(ZalvaRen session)
            : base(session)
        {
            // The Pulse sub-object is created once per instance and returned unchanged by its
            // getter.
            _pulse = new DCPowerMeasureCompleteEventPulse(
                session);
        }

        /// <summary>
        /// Sets the output terminal on the device to emit the Measure Complete Event.
        /// </summary>
        public DCPowerMeasureCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The terminal is stored in the session as a string, and a new value is built
                    // from it through FromString on every read.
                    return DCPowerMeasureCompleteEventOutputTerminal.FromString(
                        Session.Properties.GetString(
                            DCPowerPropertyId.MeasureCompleteEventOutputTerminal,
                            String.Empty));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before SetString runs, so the stored terminal is never
                    // overwritten by a null value.
                    DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");

                    Session.Properties.SetString(
                        DCPowerPropertyId.MeasureCompleteEventOutputTerminal,
                        value.OutputTerminal);
                }
            }
        }

        /// <summary>
        /// Specifies the delay from when the measurements completes to when the Measure Complete Event is generated.
        /// </summary>
        /// <remarks>
        /// This property lets you control the position, or phase, of the output Measure Complete Event. The instrument must be in the Source state to export this signal. If you configure triggers for bidirectional use and specify an output terminal property to export a trigger, the specified terminal is configured for output mode with asserted logic level. If measureWhen is set to MeasureWhenOnDemand, this property is ignored. The Delay should only be used to compensate for signal timing.
        /// </remarks>
        public PrecisionTimeSpan Delay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The delay is stored as a double in seconds and wrapped in a new
                    // PrecisionTimeSpan on each read.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(
                        DCPowerPropertyId.MeasureCompleteEventDelay,
                        String.Empty));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is written, so a 2 ms span is stored as 0.002, and
                    // precision beyond a double of seconds is lost.
                    Session.Properties.SetDouble(
                        DCPowerPropertyId.MeasureCompleteEventDelay,
                        value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Represents the behavior of a DCPower.MeasureCompleteEvent Pulse.
        /// </summary>
        public DCPowerMeasureCompleteEventPulse Pulse
        {
            get { return _pulse; }
        }

        /// <summary>
        /// Waits until the instrument generates the Measure Complete Event or the timeout elapses.
        /// </summary>
        /// <param name="timeout">This error is returned if the instrument does not generate the event before this value.</param>
        /// <remarks>
        /// Specify a value for the timeout parameter to allow the instrument to generate the event. If the instrument fails to generate the event before the timeout elapses, a Timeout Error is returned. If you pass a value of Inf for timeout, the instrument waits indefinitely until the event is generated.
        /// </remarks>
        public void WaitForEvent(PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // The session lock is held for the whole wait, so other threads' driver calls on
                // this session block until the event arrives or the timeout elapses.
                Session.Impl.WaitForEvent(
                    MeasureCompleteEventId,
                    timeout.TotalSeconds);
            }
        }
    }
}
