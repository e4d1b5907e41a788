namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties that are relevant when the output function is ZalvaRenOutputFunction.DCCurrent.
    /// </summary>
    public sealed class DCPowerOutputSourceCurrent : DCPowerSubObject
    {
        /// <summary>
        /// The session and channel string are only passed to the base class, and every property
        /// reads them back from there. All properties in this class therefore act on the same
        /// channel set.
        /// </summary>
        internal DCPowerOutputSourceCurrent(ZalvaRen session, string channelString)
            : base(session, channelString)
        {
        }
        
        /// <summary>
        /// Specifies the current level the instrument attempts to source.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double CurrentLevel
        {
            get
            {
                // The session lock is taken for a single property access. Concurrent callers on
                // other channels of the same session are serialized, so a read never interleaves
                // with a write from another thread.
                using (Session.Utility.Lock())
                {
                    // The value comes back from the session's property store for this channel
                    // string, not from any cached field. A read after a failed write reflects what
                    // the store actually holds.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is passed through unchanged, with no range check in this layer.
                    // Any out-of-range rejection comes from the session property store and
                    // surfaces as its exception.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLevel, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the current level range of the instrument.  Notice that the current level range property is connection-aware.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double CurrentLevelRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLevelRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is written as a plain double. Whether it is coerced to a supported
                    // range is left to the property store, not checked here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLevelRange, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the voltage limit the instrument attempts to guarantee.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double VoltageLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The limit is stored per channel string. Writing it while another output
                    // function is active still stores it for later use.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLimit, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// This property specifies the upper voltage limit of the compliance range.  If the Voltage Level Autorange property is not ZalvaRenSourceVoltageLevelAutorange.Force, this property is ignored.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double VoltageLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // High and low compliance values are written independently, one property
                    // access each. Nothing here keeps high above low between the two writes.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// This property specifies the lower voltage limit of the compliance range.  If the Voltage Level Autorange property is not ZalvaRenSourceVoltageLevelAutorange.Force, this property is ignored.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double VoltageLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is written separately from the high value under its own lock. Another
                    // thread may observe the pair half-updated.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the voltage limit range for the entire instrument.  Notice that the voltage limit range property is connection-aware.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public double VoltageLimitRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLimitRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLimitRange, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the current level autoranging setting for the instrument.  For session-based(single) instrument driver, this property is ignored if the output function is not ZalvaRenOutputFunction.DCCurrent.
        /// </summary>
        public DCPowerSourceCurrentLevelAutorange CurrentLevelAutorange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The stored integer is cast straight to the enum. A value outside the
                    // declared members is returned as an undefined enum value, not rejected.
                    return (DCPowerSourceCurrentLevelAutorange)Session.Properties.GetEnum(Internal.DCPowerPropertyId.CurrentLevelAutorange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum goes to the store as its underlying integer, so member values must
                    // match what the property store expects.
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.CurrentLevelAutorange, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Determines whether the instrument adjusts its voltage limit depending on the programmed current level or not.
        /// </summary>
        public DCPowerSourceVoltageLimitAutorange VoltageLimitAutorange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This is the same direct integer cast as the other autorange property.
                    // Undefined stored values pass through unchecked.
                    return (DCPowerSourceVoltageLimitAutorange)Session.Properties.GetEnum(Internal.DCPowerPropertyId.VoltageLimitAutorange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is written as its integer value, with no validation that it is a
                    // declared member.
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.VoltageLimitAutorange, ChannelString, (int)value);
                }
            }
        }
    }
}
