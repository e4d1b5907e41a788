namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using NationalInstruments.Restricted;
    using NationalInstruments.ModularInstruments.GaldaLor;
    using NationalInstruments.ModularInstruments.GaldaLor.Internal;

    /// <summary>
    /// Contains properties that relate to a switch device's current rating, power rating, settling times, and impedance.
    /// </summary>
    public sealed class SwitchCharacteristics : SwitchSubObject, Ivi.Swtch.IIviSwtchCharacteristics
    {
        /// <summary>
        /// Each instance is bound to one channel name, and every getter and setter passes it, so
        /// all ratings are read per channel.
        /// </summary>
        internal SwitchCharacteristics(GaldaLor session, string switchChannelName)
            : base(session, switchChannelName)
        {
        }

        /// <summary>
        /// Returns the maximum RMS AC current, in amperes, that can flow through the switch device. 
        /// </summary>
        /// <value>The maximum RMS AC current, in amperes, that can flow through the switch device.</value>
        public double ACCurrentCarryMax
        {
            // Like every property here, the read happens under the session lock and goes through
            // the property store for this channel.
            get { using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxCarryAcCurrent, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum switching AC current, in amperes,  that the switch device can 
        /// switch at the rated voltage. 
        /// </summary>
        /// <value> The maximum switching AC current, in amperes,  that the switch device can switch at the rated voltage. </value>
        public double ACCurrentSwitchingMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxSwitchingAcCurrent, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum AC power, in watts, that the switch device can carry. 
        /// Power is measured root mean square(rms).
        /// </summary>
        /// <value> The maximum AC power, in watts, that the switch device can carry.</value>
        public double ACPowerCarryMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxCarryAcPower, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum switching AC power, in volt-amperes, that the switch device can carry. 
        /// </summary>
        /// <value> The maximum switching AC power, in volt-amperes, that the switch device can carry.</value>
        public double ACPowerSwitchingMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxSwitchingAcPower, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum AC voltage, in volts, that the switch device can safely switch. 
        /// Do not exceed this voltage.
        /// </summary>
        /// <value> The maximum AC voltage, in volts, that the switch device can safely switch.</value>
        public double ACVoltageMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxAcVoltage, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the bandwidth of the switch device, in hertz. The bandwidth is 
        /// the frequency range at which the switch device transmits a signal at full power. 
        /// </summary>
        /// <value> The bandwidth of the switch device, in hertz.</value>
        public double Bandwidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.Bandwidth, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum DC current, in amperes, that the switch device can safely carry.
        /// </summary>
        /// <value> The maximum DC current, in amperes, that the switch device can safely carry. </value>
        public double DCCurrentCarryMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxCarryDcCurrent, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum DC current, in amperes, that the switch device can safely switch.
        /// </summary>
        /// <value>The maximum DC current, in amperes, that the switch device can safely switch.</value>
        public double DCCurrentSwitchingMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxSwitchingDcCurrent, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum DC power, in watts, that the switch device can safely switch.
        /// </summary>
        public double DCPowerSwitchingMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxSwitchingDcPower, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum DC voltage, in volts, that the switch device can safely switch. 
        /// Do not exceed this voltage.
        /// </summary>
        public double DCVoltageMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxDcVoltage, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the characteristic impedance of the switch device, in ohms. Impedance is 
        /// the measure of opposition that a circuit offers to the flow of alternating current or direct 
        /// current. Impedance is measured in ohms.
        /// </summary>
        /// <value>The characteristic impedance of the switch device, in ohms.</value>
        public double Impedance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.CharacteristicImpedance, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns or specifies the amount of time, in seconds, that the switch device settles once the switch 
        /// completes the operation. The measured operation time includes the settling time.
        /// </summary>
        public PrecisionTimeSpan SettlingTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The store holds the settling time as a double in seconds. A stored value of
                    // 0.0015, for example, comes back as a 1.5 ms span.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(SwitchPropertyId.SettlingTime, ChannelName));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Written as TotalSeconds in a double. Setting 1.5 ms stores 0.0015, and any
                    // precision finer than a double can carry is lost on the round trip.
                    Session.Properties.SetDouble(SwitchPropertyId.SettlingTime, ChannelName, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Returns the wire mode of the switch device.
        /// </summary>
        public SwitchWireMode WireMode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The stored integer is cast to SwitchWireMode without validation, so a value
                    // with no named member still comes back as that number.
                    return (SwitchWireMode)Session.Properties.GetInt(SwitchPropertyId.WireMode, ChannelName);
                }
            }
        }

        /// <summary>
        /// Returns the maximum DC power, in watts, that the switch device can safely carry. 
        /// </summary>
        public double DCPowerCarryMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(SwitchPropertyId.MaxCarryDcPower, ChannelName);
                }
            }
        }

        #region IIviSwtchCharacteristics

        /// <summary>
        /// The explicit IVI members only forward to the public properties, so they take the same
        /// lock and read the same channel.
        /// </summary>
        double Ivi.Swtch.IIviSwtchCharacteristics.ACCurrentCarryMax
        {
            [System.Security.SecuritySafeCritical]
            get { return ACCurrentCarryMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.ACCurrentSwitchingMax
        {
            [System.Security.SecuritySafeCritical]
            get { return ACCurrentSwitchingMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.ACPowerCarryMax
        {
            [System.Security.SecuritySafeCritical]
            get { return ACPowerCarryMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.ACPowerSwitchingMax
        {
            [System.Security.SecuritySafeCritical]
            get { return ACPowerSwitchingMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.ACVoltageMax
        {
            [System.Security.SecuritySafeCritical]
            get { return ACVoltageMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.Bandwidth
        {
            [System.Security.SecuritySafeCritical]
            get { return Bandwidth; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.DCCurrentCarryMax
        {
            [System.Security.SecuritySafeCritical]
            get { return DCCurrentCarryMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.DCCurrentSwitchingMax
        {
            [System.Security.SecuritySafeCritical]
            get { return DCCurrentSwitchingMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.DCPowerCarryMax
        {
            [System.Security.SecuritySafeCritical]
            get { return DCPowerCarryMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.DCPowerSwitchingMax
        {
            [System.Security.SecuritySafeCritical]
            get { return DCPowerSwitchingMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.DCVoltageMax
        {
            [System.Security.SecuritySafeCritical]
            get { return DCVoltageMax; }
        }

        double Ivi.Swtch.IIviSwtchCharacteristics.Impedance
        {
            [System.Security.SecuritySafeCritical]
            get { return Impedance; }
        }

        /// <summary>
        /// Read-only through the IVI interface; the setting can be changed only through the public
        /// SettlingTime property.
        /// </summary>
        Ivi.Driver.PrecisionTimeSpan Ivi.Swtch.IIviSwtchCharacteristics.SettlingTime
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Converts the driver's PrecisionTimeSpan into the Ivi.Driver type that the
                // interface requires.
                return SwitchUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(SettlingTime);
            }
        }

        /// <summary>
        /// Returns the raw integer behind the SwitchWireMode value, unchanged from what the store
        /// holds.
        /// </summary>
        int Ivi.Swtch.IIviSwtchCharacteristics.WireMode
        {
            [System.Security.SecuritySafeCritical]
            get { return (int)WireMode; }
        }
        #endregion

    }
}
