namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    ///  This class contains the properties that are relevant when the output function is ZalvaRenOutputFunction.PulseCurrent.
    /// </summary>
    public sealed class DCPowerOutputSourcePulseCurrent : DCPowerSubObject
    {
        /// <summary>
        /// The parameter is named channelName but is passed to the same base as channelString
        /// elsewhere.
        /// </summary>
        internal DCPowerOutputSourcePulseCurrent(ZalvaRen session, string channelName) : base(session, channelName) { }

        /// <summary>
        /// Specifies the current level the instrument attempts to source during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double CurrentLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The pulse and bias levels use separate property ids from the DC current
                    // level. Changing DC settings leaves pulse values unchanged.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is written under the lock per call, with no check against the bias
                    // level or the range.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the current level range of the instrument during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double CurrentLevelRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCurrentLevelRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is not checked against the current level here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCurrentLevelRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the current level the instrument attempts to source during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double BiasCurrentLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLevel, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias level is stored independently of the pulse level. Nothing here
                    // orders or compares the two.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasCurrentLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the voltage limit the instrument attempts to guarantee during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double VoltageLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The pulse-portion limit is separate from the bias-portion limit written
                    // further below.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLimit, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the upper voltage limit of the compliance range during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double VoltageLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The high compliance value is written alone. No check keeps it above the low
                    // value.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitHigh, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the lower voltage limit of the compliance range during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double VoltageLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is a separate write from the high value, so a pair update is not
                    // atomic.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitLow, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the voltage limit range for the entire instrument during the pulse portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double VoltageLimitRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitRange, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The range is not validated against the limit in this layer.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseVoltageLimitRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        ///Specifies the voltage limit the instrument attempts to guarantee during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double BiasVoltageLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimit, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias voltage limit uses its own id, distinct from the pulse voltage
                    // limit.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimit, ChannelString, value);
                }
            }
        }

        /// <summary>
        ///Specifies the upper voltage limit of the compliance range during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double BiasVoltageLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias high is written without any comparison to the bias low.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimitHigh, ChannelString, value);
                }
            }
        }

        /// <summary>
        ///Specifies the lower voltage limit of the compliance range during the bias portion of the pulse output. The value of this property is ignored if the output function is not ZalvaRenOutputFunction.PulseCurrent.
        /// </summary>
        public double BiasVoltageLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The bias low is stored independently, under its own lock acquisition.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseBiasVoltageLimitLow, ChannelString, value);
                }
            }
        }
    }
}
