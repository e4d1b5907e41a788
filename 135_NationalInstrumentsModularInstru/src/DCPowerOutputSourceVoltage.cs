namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties that are relevant when the output function is ZalvaRenOutputFunction.DCVoltage.
    /// </summary>
    public sealed class DCPowerOutputSourceVoltage : DCPowerSubObject
    {
        /// <summary>
        /// The constructor only binds the session and channel string. All values live in the
        /// property store.
        /// </summary>
        internal DCPowerOutputSourceVoltage(ZalvaRen session, string channelString)
            : base(session, channelString)
        {
        }
        
        /// <summary>
        /// Specifies the voltage level that the instrument attempts to source.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double VoltageLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The DC voltage level id is separate from the pulse voltage level.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is not checked against the voltage range in this layer.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLevel, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the voltage range of the instrument. This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double VoltageLevelRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.VoltageLevelRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is forwarded unchanged. Any rejection comes from the store.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.VoltageLevelRange, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the voltage level autoranging setting of the instrument. This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public DCPowerSourceVoltageLevelAutorange VoltageLevelAutorange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The stored integer is cast directly to the enum, so undefined values pass
                    // through.
                    return (DCPowerSourceVoltageLevelAutorange)Session.Properties.GetEnum(Internal.DCPowerPropertyId.VoltageLevelAutorange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is written as its underlying integer.
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.VoltageLevelAutorange, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the current limit that the instrument attempts to guarantee.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double CurrentLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The current limit is written alone, with no relation enforced to the high
                    // and low compliance values.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLimit, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the upper current of the compliance range. This property is ignored if the current limit autorange property is set to ZalvaRenSourceCurrentLimitAutorange on Off.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double CurrentLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The high value is written without checking it against the low value.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// Specifies the lower current of the compliance range. This property is ignored if the current limit autorange property is set to ZalvaRenSourceCurrentLimitAutorange on Off.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double CurrentLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is a separate write from the high value, so the pair is not atomic.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLimitLow, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the Current Limit Range for the entire instrument.  Notice that the Current Limit Range property is connection-aware.  This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public double CurrentLimitRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.CurrentLimitRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is not validated against the limit here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.CurrentLimitRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Determines whether the instrument adjusts its current limit autoranging setting according to the programmed current limit value or not. This property is ignored if the output function is not ZalvaRenOutputFunction.DCVoltage.
        /// </summary>
        public DCPowerSourceCurrentLimitAutorange CurrentLimitAutorange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This is a direct integer-to-enum cast with no defined-member check.
                    return (DCPowerSourceCurrentLimitAutorange)Session.Properties.GetEnum(Internal.DCPowerPropertyId.CurrentLimitAutorange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is written as its integer value.
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.CurrentLimitAutorange, ChannelString, (int)value);
                }
            }
        }
    }
}
