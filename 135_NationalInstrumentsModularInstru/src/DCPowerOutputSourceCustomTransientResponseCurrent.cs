namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties that are relevant when custom transient response is selected.
    /// </summary>
    public sealed class DCPowerOutputSourceCustomTransientResponseCurrent : DCPowerSubObject
    {
        /// <summary>
        /// This class has no state of its own. Every value lives in the session property store
        /// under this channel string.
        /// </summary>
        internal DCPowerOutputSourceCustomTransientResponseCurrent(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>
        /// This property specifies the current gain bandwidth.  This property is ignored if the Transient Response property is not ZalvaRenTransientResponse.Custom.
        /// </summary>
        public double GainBandwidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The current tuning properties use ids distinct from the voltage tuning ids.
                    // Setting one set leaves the other untouched.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentGainBandwidth, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is forwarded as given, with no range check in this layer.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentGainBandwidth, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// This property specifies the current compensation frequency.  This property is ignored if the Transient Response property is not ZalvaRenTransientResponse.Custom.
        /// </summary>
        public double CompensationFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentCompensationFrequency, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // It is stored even when transient response is not custom, so it takes effect
                    // once custom is selected.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentCompensationFrequency, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// This property specifies the current pole zero ratio.  If the Transient Response property is not ZalvaRenTransientResponse.Custom, this property is ignored.
        /// </summary>
        public double PoleZeroRatio
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentPoleZeroRatio, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The lock is held only for this one write. Updating all three tuning values
                    // is not atomic as a group.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentPoleZeroRatio, ChannelString, value);
                }
            }
        }
    }
}
