using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Advanced properties for LCR measurements.
    /// </summary>
    public sealed class DCPowerOutputLCRAdvanced : DCPowerSubObject
    {
        /// <summary>
        /// Carries only the session and channel string; all values live in the driver and are read
        /// fresh on each access.
        /// </summary>
        internal DCPowerOutputLCRAdvanced(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Gets or sets the DC bias current range at which the instrument operates during an LCR measurement.
        /// </summary>
        public double DCBiasCurrentRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Amperes; a separate range from the AC CurrentRange, so setting one does not
                    // limit the other here.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrDcBiasCurrentRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrDcBiasCurrentRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DC bias voltage range at which the instrument operates during an LCR measurement.
        /// </summary>
        public double DCBiasVoltageRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Volts; independent of the AC VoltageRange property.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrDcBiasVoltageRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrDcBiasVoltageRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the transient response used for the DC bias during an LCR measurement.
        /// </summary>
        public DCPowerLCRDCBiasTransientResponse DCBiasTransientResponse
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The enum value is cast from the driver's integer without checking that it is
                    // defined.
                    return (DCPowerLCRDCBiasTransientResponse)Session.Properties.GetEnum(DCPowerPropertyId.LcrDcBiasTransientResponse, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrDcBiasTransientResponse, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum AC stimulus current level that the source can generate.
        /// </summary>
        public double CurrentRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Upper limit for the AC current stimulus; no check here ties it to
                    // CurrentAmplitude on the parent object.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrCurrentRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrCurrentRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum AC stimulus voltage level that the source can generate.
        /// </summary>
        public double VoltageRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Upper limit for the AC voltage stimulus; no check here ties it to
                    // VoltageAmplitude on the parent object.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrVoltageRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrVoltageRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether AC dither is enabled during an LCR measurement.
        /// </summary>
        public bool ACDitherEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Booleans use their own driver accessor rather than the Int32 or enum path.
                    return Session.Properties.GetBoolean(DCPowerPropertyId.LcrAcDitherEnabled, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.LcrAcDitherEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of time the source requires to generate the output signal to an accuracy appropriate for the LCR measurements.
        /// </summary>
        public double SourceApertureTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A time value passed through unchanged; its units and allowed range are
                    // enforced, if at all, by the driver.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrSourceApertureTime, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Written under the lock like every other property, so this value is never set
                    // part-way through another thread's access.
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrSourceApertureTime, ChannelString, value);
                }
            }
        }
    }
}
