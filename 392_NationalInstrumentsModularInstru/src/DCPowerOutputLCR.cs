using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Wrapped NI-DCPower configuration functions.
    /// Should not be used except through the ZalvaRen.Config object.
    /// </summary>
    public sealed class DCPowerOutputLCR : DCPowerSubObject
    {
        /// <summary>
        /// Both child objects are created once and shared, so callers always see the same Advanced
        /// and Compensation instances.
        /// </summary>
        private DCPowerOutputLCRCompensation _compensation;
        private DCPowerOutputLCRAdvanced _advanced;

        /// <summary>
        /// Children receive this object's session and channel string, so their settings apply to
        /// exactly the same channels.
        /// </summary>
        internal DCPowerOutputLCR(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
            _compensation = new DCPowerOutputLCRCompensation(session, channelString);
            _advanced = new DCPowerOutputLCRAdvanced(session, channelString);
        }

        /// <summary>
        /// Gets an object that configures properties that control the NI-DCPower session for LCR measurements.
        /// </summary>
        public DCPowerOutputLCRAdvanced Advanced
        {
            get
            {
                // Returned without taking the lock since the field never changes after
                // construction.
                return _advanced;
            }
        }

        /// <summary>
        /// Gets an object that controls calibration constants and offsets.
        /// </summary>
        public DCPowerOutputLCRCompensation Compensation
        {
            get
            {
                return _compensation;
            }
        }

        /// <summary>
        /// Gets or sets the function the device sources as the AC stimulus during an LCR measurement.
        /// </summary>
        public DCPowerLCRStimulusFunction StimulusFunction
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Enum properties go through GetEnum and are cast directly; a driver value
                    // outside the enum yields an undeclared member instead of an error.
                    return (DCPowerLCRStimulusFunction)Session.Properties.GetEnum(DCPowerPropertyId.LcrStimulusFunction, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is passed as its Int32 value, so the enum's numbers must match the
                    // driver's values for this property.
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrStimulusFunction, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the frequency in Hertz of the AC stimulus signal during an LCR measurement.
        /// </summary>
        public double Frequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Units are Hertz; any range check is left to the driver, as no validation is
                    // done here.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrFrequency, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is written as given; an out-of-range frequency is rejected, if at
                    // all, by the driver call, not by this wrapper.
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrFrequency, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amplitude of the AC stimulus voltage in Volts during an LCR measurement.
        /// </summary>
        public double VoltageAmplitude
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Voltage and current amplitude are separate properties; which one applies
                    // depends on StimulusFunction, which this class does not enforce.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrVoltageAmplitude, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrVoltageAmplitude, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amplitude of the AC stimulus current in Amperes during an LCR measurement.
        /// </summary>
        public double CurrentAmplitude
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrCurrentAmplitude, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Written unchecked in Amperes; zero or negative values pass straight to the
                    // driver.
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrCurrentAmplitude, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the control mode that the device uses to track the AC stimulus during an LCR measurement.
        /// </summary>
        public DCPowerLCRAutomaticLevelControl AutomaticLevelControl
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Shares its enum type with DCBiasAutomaticLevelControl but reads a separate
                    // property, so setting one does not change the other.
                    return (DCPowerLCRAutomaticLevelControl)Session.Properties.GetEnum(DCPowerPropertyId.LcrAutomaticLevelControl, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrAutomaticLevelControl, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the function that the source generates as a DC bias during an LCR measurement.
        /// </summary>
        public DCPowerLCRDCBiasSource DCBiasSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The selected bias source decides whether DCBiasVoltageLevel or
                    // DCBiasCurrentLevel is used; both stay readable and writable whatever it is
                    // set to.
                    return (DCPowerLCRDCBiasSource)Session.Properties.GetEnum(DCPowerPropertyId.LcrDcBiasSource, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrDcBiasSource, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DC bias voltage in Volts that the device generates during an LCR measurement.
        /// </summary>
        public double DCBiasVoltageLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrDcBiasVoltageLevel, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Volts; stored regardless of the current DCBiasSource setting.
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrDcBiasVoltageLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DC bias current in Amperes that the device generates during an LCR measurement.
        /// </summary>
        public double DCBiasCurrentLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrDcBiasCurrentLevel, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Amperes; stored regardless of the current DCBiasSource setting.
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrDcBiasCurrentLevel, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the control mode that the device uses to track the DC bias during an LCR measurement.
        /// </summary>
        public DCPowerLCRAutomaticLevelControl DCBiasAutomaticLevelControl
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A distinct property from the AC AutomaticLevelControl despite the same enum
                    // type.
                    return (DCPowerLCRAutomaticLevelControl)Session.Properties.GetEnum(DCPowerPropertyId.LcrDcBiasAutomaticLevelControl, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrDcBiasAutomaticLevelControl, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the autoranging behavior of the instrument during an LCR measurement.
        /// </summary>
        public DCPowerLCRImpedanceAutorange ImpedanceAutoRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The autorange mode and ImpedanceRangeSource govern how ImpedanceRange is
                    // used; this wrapper writes each independently with no ordering between them.
                    return (DCPowerLCRImpedanceAutorange)Session.Properties.GetEnum(DCPowerPropertyId.LcrImpedanceAutoRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrImpedanceAutoRange, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the impedance range in Ohms of the instrument during an LCR measurement.
        /// </summary>
        public double ImpedanceRange
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Ohms; the value is passed through unchanged, with no rounding to a supported
                    // range.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrImpedanceRange, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrImpedanceRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source of the impedance range value during an LCR measurement.
        /// </summary>
        public DCPowerLCRImpedanceRangeSource ImpedanceRangeSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Selects where the impedance range comes from; the Load properties below are
                    // plain stored values whatever source is chosen.
                    return (DCPowerLCRImpedanceRangeSource)Session.Properties.GetEnum(DCPowerPropertyId.LcrImpedanceRangeSource, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrImpedanceRangeSource, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the capacitive component in Farads of the external circuit under test during an LCR measurement.
        /// </summary>
        public double LoadCapacitance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Farads; Load properties are stored per channel with no unit conversion.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrLoadCapacitance, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrLoadCapacitance, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the inductive component in Henrys of the external circuit under test during an LCR measurement.
        /// </summary>
        public double LoadInductance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Henrys; written as given.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrLoadInductance, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrLoadInductance, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the resistance in Ohms of the external circuit under test during an LCR measurement.
        /// </summary>
        public double LoadResistance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Ohms; written as given.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrLoadResistance, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrLoadResistance, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the measurement time that the instrument takes to acquire measurements during an LCR measurement.
        /// </summary>
        public DCPowerLCRMeasurementTime MeasurementTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Choosing a preset here does not clear CustomMeasurementTime; the two are
                    // stored separately.
                    return (DCPowerLCRMeasurementTime)Session.Properties.GetEnum(DCPowerPropertyId.LcrMeasurementTime, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrMeasurementTime, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom measurement time the instrument takes to acquire measurements during an LCR measurement.
        /// </summary>
        public double CustomMeasurementTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Kept by the driver even when MeasurementTime is not set to custom, so
                    // reading it does not show whether it is in effect.
                    return Session.Properties.GetDouble(DCPowerPropertyId.LcrCustomMeasurementTime, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(DCPowerPropertyId.LcrCustomMeasurementTime, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source delay mode during an LCR measurement.
        /// </summary>
        public DCPowerLCRSourceDelayMode SourceDelayMode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read and written as a raw enum value like the other mode properties, without
                    // validation.
                    return (DCPowerLCRSourceDelayMode)Session.Properties.GetEnum(DCPowerPropertyId.LcrSourceDelayMode, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.LcrSourceDelayMode, ChannelString, (Int32)value);
                }
            }
        }
    }
}
