using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Allows related session-level measurement configuration operations.
    /// </summary>
    public sealed class DCPowerMeasurementConfiguration : DCPowerSubObject
    {
        /// <summary>
        /// Every member forwards to the session properties at session level, using an empty channel
        /// string.
        /// </summary>
        internal DCPowerMeasurementConfiguration(ZalvaRen session) : base(session)
        {
        }

        /// <summary>
        /// Specifies the length of the record to acquire.
        /// </summary>
        /// <value>Value from 0-2147483647. The default value is -1.</value>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputMeasurement.RecordLength property instead (e.g., session.Outputs[\"0\"].Measurement.RecordLength).", true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int RecordLength
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(DCPowerPropertyId.MeasureRecordLength, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.MeasureRecordLength, value);
                }
            }
        }

        /// <summary>
        /// Specifies whether to acquire a finite number of samples or to continuously acquire samples.
        /// </summary>
        /// <value>The default value is true.</value>
        public bool IsRecordLengthFinite
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // False selects continuous acquisition, in which the record length is not
                    // used.
                    return Session.Properties.GetBoolean(DCPowerPropertyId.MeasureRecordLengthIsFinite, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.MeasureRecordLengthIsFinite, value);
                }
            }
        }

        /// <summary>
        /// Returns the time between points in the record. That is, the time from the start of one sample to the start
        /// of the next sample. This property is valid but not necessarily measured to full accuracy immediately after
        /// calling Commit, and it is guaranteed to be valid after a call to Initiate.
        /// </summary>
        /// <value>Value in seconds. Maximum value: 1.6e+04. Minimum value: 0.0.</value>
        public double RecordDeltaTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read only, and it comes from the driver; it is accurate only after Initiate.
                    return Session.Properties.GetDouble(DCPowerPropertyId.MeasureRecordDeltaTime, String.Empty);
                }
            }
        }

        /// <summary>
        /// Specifies the power line frequency, in Hertz (Hz). This value is used for amplitude measurements.
        /// </summary>
        /// <value>The default value is PowerLineFrequency.Fifty.</value>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputMeasurement.PowerLineFrequency property instead (e.g., session.Outputs[\"0\"].Measurement.PowerLineFrequency).", true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DCPowerMeasurementPowerLineFrequency PowerLineFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the frequency as a double, which is truncated to int
                    // before the enum cast, so the enum values must equal the frequency in hertz,
                    // for example 50 for Fifty.
                    return (DCPowerMeasurementPowerLineFrequency)(int)Session.Properties.GetDouble(DCPowerPropertyId.PowerLineFrequency, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Cast to int first so the enum's numeric value, not its name, becomes the
                    // double sent to the driver.
                    Session.Properties.SetDouble(DCPowerPropertyId.PowerLineFrequency, (double)(int)value);
                }
            }
        }

        /// <summary>
        /// Determines how the measurement method and when Automatic measurements are triggered.
        /// </summary>
        /// <value>The default value is DCPowerMeasurementWhen.OnDemand.</value>
        public DCPowerMeasurementWhen MeasureWhen
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerMeasurementWhen)Session.Properties.GetEnum(DCPowerPropertyId.MeasureWhen, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The driver validates the value; this setter passes it through unchanged.
                    Session.Properties.SetEnum(DCPowerPropertyId.MeasureWhen, (int)value);
                }
            }
        }

        /// <summary>
        /// Specifies the size, in samples, of each channel’s measurement buffer. This size is used only if Measure When is set to an option other than OnDemand (0).
        /// </summary>
        /// <value>The default value is set to correctly size the longest valid measurement record.</value>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputMeasurement.BufferSize property instead (e.g., session.Outputs[\"0\"].Measurement.BufferSize).", true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int MeasureBufferSize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(DCPowerPropertyId.MeasureBufferSize, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.MeasureBufferSize, value);
                }
            }
        }

        /// <summary>
        /// Specifies the noise rejection applied to DC measurements.
        /// </summary>
        /// <value>The default value is DCPowerMeasurementNoiseRejection.Fifty.</value>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputMeasurement.NoiseRejection property instead (e.g., session.Outputs[\"0\"].Measurement.NoiseRejection).", true)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DCPowerMeasurementNoiseRejection  NoiseRejection
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // DC noise rejection is stored as a driver enum, so the integer values of the
                    // enum type must match the driver's.
                    return (DCPowerMeasurementNoiseRejection)Session.Properties.GetEnum(DCPowerPropertyId.DcNoiseRejection, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.DcNoiseRejection, (int)value);
                }
            }
        }
    }
}
