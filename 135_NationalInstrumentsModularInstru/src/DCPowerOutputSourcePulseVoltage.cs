namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties that are relevant when the output function is ZalvaRenOutputFunction.PulseVoltage.
    /// </summary>
    public sealed class DCPowerOutputSourcePulseVoltage : DCPowerSubObject
    {
        /// <summary>
        /// The parameter name differs from the other classes, but the argument is passed to the
        /// same base constructor.
        /// </summary>
        internal DCPowerOutputSourcePulseVoltage(ZalvaRen session, string channelName) : base(session, channelName) { }

        /// <summary>
        /// Specifies the voltage level the instrument attempts to source during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double VoltageLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This reads the pulse-portion voltage, distinct from the DC VoltageLevel id.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is forwarded unchanged, with no check against the bias level or
                    // range.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the voltage level range of the instrument during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double VoltageLevelRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLevelRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is not validated against the level here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLevelRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the voltage level the instrument attempts to source during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double BiasVoltageLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias level is stored separately from the pulse level, with no ordering
                    // enforced.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the current limit the instrument attempts to guarantee during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double CurrentLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The pulse current limit is independent of the bias current limit.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLimit, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the upper current of the compliance range during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double CurrentLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The high value is written alone, with no check that it exceeds the low
                    // value.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitHigh, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the lower current of the compliance range during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double CurrentLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is a separate lock acquisition from the high write, so the pair is not
                    // updated atomically.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitLow, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the current limit range for the entire instrument during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double CurrentLimitRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is forwarded without validation against the limit.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLimitRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the Current Limit the instrument attempts to guarantee during the Bias portion of the Pulse Output. This property is ignored if the Output Function property is not set to ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double BiasCurrentLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This uses the bias-specific id and does not affect the pulse-portion limit.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimit, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the upper current of the compliance range during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double BiasCurrentLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias high is written without comparison to the bias low.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimitHigh, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the lower current of the compliance range during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseVoltage.
        /// </summary>
        public double BiasCurrentLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias low is stored independently of the bias high.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLimitLow, ChannelString, value);
                }
            }
        }
    }
}
