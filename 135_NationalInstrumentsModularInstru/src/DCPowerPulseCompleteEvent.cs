namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains information pertaining to the PulseComplete event.
    /// </summary>
    public sealed class DCPowerPulseCompleteEvent : DCPowerSubObject
    {
        private DCPowerPulseCompleteEventPulse _pulse;
        
        /// <summary>
        /// Only the session is passed, without a channel string, so this event container is not
        /// tied to a channel subset.
        /// </summary>
        internal DCPowerPulseCompleteEvent(ZalvaRen session)
            : base(session)
        {
            // The pulse child is created once and shares this session, and its getter always
            // returns this instance.
            _pulse = new DCPowerPulseCompleteEventPulse(session);
        }
        
        /// <summary>
        /// Specifies the output terminal to route the PulseComplete events to.
        /// </summary>
        public DCPowerPulseCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The terminal is stored as a string and converted through FromString on every
                    // read.
                    return DCPowerPulseCompleteEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.PulseCompleteEventOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check happens inside the lock, before the explicit cast to string,
                    // so a null value never reaches the store.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.PulseCompleteEventOutputTerminal, ChannelString, (string)value);
                }
            }
        }

        /// <summary>
        /// Subcontainer of DCPowerPulseCompleteEvent containing pulse-related settings.
        /// </summary>
        public DCPowerPulseCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }
        
        /// <summary>
        /// Waits until the instrument generates the PulseComplete event.
        /// </summary>
        /// <param name="timeout">Specifies how long to wait for the PulseComplete event routed to the output terminal.</param>
        /// <remarks>
        /// If the event is not generated before the timeout elapses, an exception will be thrown.
        /// </remarks>
        public void WaitForEvent(NationalInstruments.PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // The timeout is converted to fractional seconds, so 1.5 s passes 1.5. The session
                // lock is held for the whole wait, which blocks other property access on this
                // session until the wait ends.
                Session.Impl.WaitForEvent(1051, timeout.TotalSeconds);
            }
        }
    }    
}
