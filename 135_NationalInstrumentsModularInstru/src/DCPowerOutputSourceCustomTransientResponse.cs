namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class acts as container for the source parameters related to the custom transient response.
    /// </summary>
    public sealed class DCPowerOutputSourceCustomTransientResponse : DCPowerSubObject
    {
        private DCPowerOutputSourceCustomTransientResponseVoltage _voltage;
        private DCPowerOutputSourceCustomTransientResponseCurrent _current;

        /// <summary>
        /// Both child containers are built once, here, for the same channel string. The Voltage and
        /// Current getters always return these same instances.
        /// </summary>
        internal DCPowerOutputSourceCustomTransientResponse(ZalvaRen session, string channelString) : base(session, channelString)
        {
            // The voltage and current children share the session with this object, so they use the
            // same session lock.
            _voltage = new DCPowerOutputSourceCustomTransientResponseVoltage(session, channelString);
            _current = new DCPowerOutputSourceCustomTransientResponseCurrent(session, channelString);
        }

        /// <summary>
        /// Container for properties related to voltage custom transient response.
        /// </summary>
        public DCPowerOutputSourceCustomTransientResponseVoltage Voltage
        {
            get
            {
                // The getter returns the cached child rather than allocating one per access, so
                // reference comparisons between calls hold.
                return _voltage;
            }
        }

        /// <summary>
        /// Container for properties related to current custom transient response.
        /// </summary>
        public DCPowerOutputSourceCustomTransientResponseCurrent Current
        {
            get
            {
                return _current;
            }
        }
    }
}
