using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to done event attributes.</summary>
    public sealed class FgenDoneEvent : FgenSubObject
    {
        internal FgenDoneEvent(DrateMex session)
            : base(session)
        {
        }

        #region DoneEventLevelActiveLevel

        /// <summary>Gets the level of the signal that is sent to the device when the device finishes generating a waveform.</summary>
        /// <returns>Returns the level of the signal that is sent to the device when the device finishes generating a waveform.</returns>
        public LogicLevel ActiveLevel
        {
            get
            {
                // None of the done-event members takes a name; each getter and setter locks
                // independently of the others.
                using (Session.Utility.Lock())
                    return (LogicLevel)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DoneEventLevelActiveLevel);
            }
            set
            {
                // Written as the enum's integer value, unchecked.
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DoneEventLevelActiveLevel, (int)value);
            }
        }

        #endregion

        #region DoneEventDelay

        /// <summary>Gets the amount of time to wait before sending a Done event.</summary>
        /// <returns>Returns the amount of time to wait before sending a Done event.</returns>
        public double Delay
        {
            get
            {
                // Delay is a bare double whose unit is given by DelayUnits; changing one without
                // the other changes what the number means.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.DoneEventDelay);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.DoneEventDelay, value);
            }
        }

        #endregion

        #region DoneEventDelayUnits

        /// <summary>Gets the units for the delay value.</summary>
        /// <returns>Returns the units for the delay value.</returns>
        public DelayUnits DelayUnits
        {
            get
            {
                // Units are read as an integer and cast to DelayUnits without validation.
                using (Session.Utility.Lock())
                    return (DelayUnits)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DoneEventDelayUnits);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DoneEventDelayUnits, (int)value);
            }
        }

        #endregion

        #region DoneEventLatchedStatus

        /// <summary>Gets whether the status bit has latched.</summary>
        /// <returns>Returns whether the status bit has latched.</returns>
        public bool IsLatched
        {
            get
            {
                // Read-only: the latched status reports device state and has no setter here.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.DoneEventLatchedStatus);
            }
        }

        #endregion

        #region DoneEventOutputBehavior

        /// <summary>Gets the behavior of the output in response to generation completion.</summary>
        /// <returns>Returns the behavior of the output in response to generation completion.</returns>
        public OutputBehavior OutputBehavior
        {
            get
            {
                // The driver integer is cast to OutputBehavior unchecked.
                using (Session.Utility.Lock())
                    return (OutputBehavior)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DoneEventOutputBehavior);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DoneEventOutputBehavior, (int)value);
            }
        }

        #endregion

        #region DoneEventOutputTerminal

        /// <summary>Gets the output terminal for the signal that is sent to the device when the device finishes generating a waveform.</summary>
        /// <returns>Returns the output terminal for the signal that is sent to the device when the device finishes generating a waveform.</returns>
        public string OutputTerminal
        {
            get
            {
                // The terminal name is returned as the driver stores it.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.DoneEventOutputTerminal);
            }
            set
            {
                // The string is forwarded unchanged.
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.DoneEventOutputTerminal, value);
            }
        }

        #endregion

        #region DoneEventPulsePolarity

        /// <summary>Gets whether the pulse is positive or negative.</summary>
        /// <returns>Returns whether the pulse is positive or negative.</returns>
        public LogicLevel PulsePolarity
        {
            get
            {
                // PulsePolarity and ActiveLevel share the LogicLevel type but are separate
                // attributes; setting one does not change the other.
                using (Session.Utility.Lock())
                    return (LogicLevel)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DoneEventPulsePolarity);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DoneEventPulsePolarity, (int)value);
            }
        }

        #endregion

        #region DoneEventPulseWidth

        /// <summary>Gets the pulse width of the signal that is sent to the device when the device finishes generating a waveform.</summary>
        /// <returns>Returns the pulse width of the signal that is sent to the device when the device finishes generating a waveform.</returns>
        public double PulseWidth
        {
            get
            {
                // PulseWidth is a bare double; its unit comes from PulseWidthUnits, so update both
                // together when switching units.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.DoneEventPulseWidth);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.DoneEventPulseWidth, value);
            }
        }

        #endregion

        #region DoneEventPulseWidthUnits

        /// <summary>Gets the units for the pulse width value.</summary>
        /// <returns>Returns the units for the pulse width value.</returns>
        public PulseWidthUnits PulseWidthUnits
        {
            get
            {
                using (Session.Utility.Lock())
                    return (PulseWidthUnits)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DoneEventPulseWidthUnits);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DoneEventPulseWidthUnits, (int)value);
            }
        }

        #endregion
    }
}
