using System.Linq;
using Ivi.Fgen;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents the TELRAVIK-FGEN trigger functions and properties.
    /// </summary>
    public sealed class FgenTrigger : FgenSubObject, IIviFgenTrigger
    {
        /// <summary>
        /// Created once in the constructor and handed out on every access, so callers share one
        /// script trigger and one start trigger per session.
        /// </summary>
        private readonly FgenScriptTrigger _scriptTrigger;
        private readonly FgenStartTrigger _startTrigger;

        internal FgenTrigger(DrateMex session)
            : base(session)
        {
            _scriptTrigger = new FgenScriptTrigger(session);
            _startTrigger = new FgenStartTrigger(session);
        }

        /// <summary>
        /// Gets the script trigger.
        /// </summary>
        public FgenScriptTrigger Script
        {
            get
            {
                // Only the disposed check runs here; no lock is taken because the getter reads no
                // driver state.
                Session.ThrowIfDisposed();
                return _scriptTrigger;
            }
        }

        /// <summary>
        /// Gets the start trigger.
        /// </summary>
        public FgenStartTrigger Start
        {
            get
            {
                Session.ThrowIfDisposed();
                return _startTrigger;
            }
        }

        /// <summary>
        /// Only the start trigger is mapped onto the standard interface; advance, hold, internal
        /// rate, resume and stop all throw.
        /// </summary>
        IIviFgenTriggerAdvance IIviFgenTrigger.Advance
        {
            get { throw FgenExceptionBuilder.OperationNotSupported(); }
        }

        IIviFgenTriggerHold IIviFgenTrigger.Hold
        {
            get { throw FgenExceptionBuilder.OperationNotSupported(); }
        }

        double IIviFgenTrigger.InternalRate
        {
            get { throw FgenExceptionBuilder.OperationNotSupported(); }
            set { throw FgenExceptionBuilder.OperationNotSupported(); }
        }

        IIviFgenTriggerResume IIviFgenTrigger.Resume
        {
            get { throw FgenExceptionBuilder.OperationNotSupported(); }
        }

        IIviFgenTriggerStart IIviFgenTrigger.Start
        {
            // Goes through the public property so the disposed check still runs on the interface
            // path.
            get { return Start; }
        }

        IIviFgenTriggerStop IIviFgenTrigger.Stop
        {
            get { throw FgenExceptionBuilder.OperationNotSupported(); }
        }

        /// <summary>
        /// Gets the trigger mode used for the specified output channel.
        /// </summary>
        /// <param name="channelName">A channel to get the trigger mode of.</param>
        /// <returns>Returns the value read from the driver.</returns>
        public TriggerMode GetTriggerMode(string channelName)
        {
            // The lock is held for the whole read so no other call on the session can interleave
            // with it; no disposed check runs first.
            using (Session.Utility.Lock())
            {
                // The raw driver integer is cast straight to the enum, so a value the driver
                // returns outside the enum still comes back unchanged.
                return (TriggerMode)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.TriggerMode);
            }
        }

        /// <summary>
        /// Sets the trigger mode to use for the specified output channel.
        /// </summary>
        /// <param name="channelName">A channel to set the trigger mode of.</param>
        /// <param name="triggerMode">
        /// Contains the value to write to the driver.
        /// <para>Defined in <see cref="TriggerMode"/> as follows:</para>
        /// <para>TriggerMode.SingleBurst = 0!Causes a trigger to start the waveform generation for a single burst
        /// of a specified number of cycles. After completion of the burst, the onboard source
        /// hardware stops generating the waveform and waits for the next trigger. (Default)</para>
        /// <para>TriggerMode.Continuous = 1!</para>
        /// <para>TriggerMode.Burst = 2!Causes a trigger to start the waveform generation for the number
        /// of cycles (burst count) specified by DRATEMEX_ATTR_TRIGGER_BURST_COUNT.</para>
        /// </param>
        public void SetTriggerMode(string channelName, TriggerMode triggerMode)
        {
            using (Session.Utility.Lock())
            {
                // The enum's integer value is written as is, so the enum values must match the
                // driver's numbering.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.TriggerMode, (int)triggerMode);
            }
        }
    }
}
