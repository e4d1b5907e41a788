namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties that are relevant when custom transient response is selected.
    /// </summary>
    public sealed class DCPowerOutputSourceCustomTransientResponseVoltage : DCPowerSubObject
    {
        /// <summary>
        /// Like the current variant, this holds no fields and delegates all state to the session by
        /// channel string.
        /// </summary>
        internal DCPowerOutputSourceCustomTransientResponseVoltage(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>
        /// This property specifies the voltage gain bandwidth.  This property is ignored if Transient Response property is not ZalvaRenTransientResponse.Custom.
        /// </summary>
        public double GainBandwidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This reads the voltage-specific id, not the current gain bandwidth id.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageGainBandwidth, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is forwarded unchanged. Any rejection comes from the property
                    // store.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageGainBandwidth, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// This property sets the voltage compensation frequency.  This property is ignored if Transient Response property is not ZalvaRenTransientResponse.Custom.
        /// </summary>
        public double CompensationFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageCompensationFrequency, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is stored regardless of the active transient response mode.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageCompensationFrequency, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// This property specifies the voltage pole zero ratio.  This property is ignored if Transient Response property is not ZalvaRenTransientResponse.Custom.
        /// </summary>
        public double PoleZeroRatio
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltagePoleZeroRatio, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is a single-property write under the lock. Writes of the three tuning
                    // values are not grouped.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltagePoleZeroRatio, ChannelString, value);
                }
            }
        }
    }
}
