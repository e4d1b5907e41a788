namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains properties related to the output of the DC Power device.
    /// </summary>
    public sealed class DCPowerOutputSourceOutput : DCPowerSubObject
    {
        /// <summary>
        /// The output container is bound to one channel string for its lifetime.
        /// </summary>
        internal DCPowerOutputSourceOutput(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }
        
        /// <summary>
        /// Enables or disables the output channel.
        /// </summary>
        public bool Enabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This reads the live enabled state from the store under the session lock.
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.OutputEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Enabling and connecting are separate properties, each written independently.
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.OutputEnabled, ChannelString, value);
                }
            }
        }
        
        /// <summary>
        /// This property determines what quantity the output channel sources.  If you set it to ZalvaRenOutputFunction.DCVoltage, the output channel works as a voltage source.  If you set it to ZalvaRenOutputFunction.DCCurrent, the output channel works as a current source.  SMUs allow you to program properties of ZalvaRenOutputFunction.DCVoltage and ZalvaRenOutputFunction.DCCurrent while the output is enabled.
        /// </summary>
        public DCPowerSourceOutputFunction Function
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The integer from the store is cast directly to the enum, without a
                    // defined-member check.
                    return (DCPowerSourceOutputFunction)Session.Properties.GetEnum(Internal.DCPowerPropertyId.OutputFunction, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Changing the function does not clear the level or limit properties of the
                    // other output modes. They stay stored per channel.
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.OutputFunction, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Specify whether the output channel of the SMU is connected or not.
        /// </summary>
        public bool Connected
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.OutputConnected, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // This is a separate property from Enabled. Setting one never changes the
                    // other in this code.
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.OutputConnected, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Specifies the output resistance that the 4141/4142/4143/4144/4145 SMUs are configured to.
        /// </summary>
        public double Resistance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputResistance, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The resistance is forwarded as a double with no local range check.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputResistance, ChannelString, value);
                }
            }
        }
    }
}
