using System;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the measurement filter settings of a channel.</summary>
    public sealed class ScopeChannelMeasurementFilter : ScopeSubObject
    {
        internal ScopeChannelMeasurementFilter(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Gets or sets the center frequency of the band pass filter, in Hz.
        /// </summary>
        public double CenterFrequency
        {
            get
            {
                // Each read and write holds the session lock only for the single property call, so
                // a multi-property update is not atomic across properties.
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasFilterCenterFreq, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasFilterCenterFreq, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the cutoff frequency of the filter, in Hz.
        /// </summary>
        public double CutoffFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasFilterCutoffFreq, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasFilterCutoffFreq, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the window the FIR filter uses.
        /// </summary>
        public ScopeMeasurementFirFilterWindow FirFilterWindow
        {
            get
            {
                using (Session.Utility.Lock())
                    return (ScopeMeasurementFirFilterWindow)Session.Properties.GetEnum(ScopePropertyId.MeasFirFilterWindow, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(ScopePropertyId.MeasFirFilterWindow, this.ChannelString, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the order of the filter.
        /// </summary>
        public long Order
        {
            get
            {
                // Reads a 32-bit value and widens it to long. Writes go through SetInt32FromLong
                // with the property name, so a value outside the Int32 range must be rejected or
                // reported there under the name "Order".
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasFilterOrder, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("Order", ScopePropertyId.MeasFilterOrder, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum passband ripple of the Chebyshev filter, in dB.
        /// </summary>
        public double Ripple
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasFilterRipple, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasFilterRipple, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of taps in the FIR filter.
        /// </summary>
        public long Taps
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasFilterTaps, this.ChannelString);
            }
            set
            {
                // The long is narrowed to Int32 by SetInt32FromLong; the "Taps" name labels any
                // range failure.
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("Taps", ScopePropertyId.MeasFilterTaps, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the percentage of the waveform that the measurement computed.
        ///  NI-SCOPE gathers samples which can then be averaged for a more
        ///  reliable measurement (error is reduced by a factor of the square root of
        ///  the number of averages). This value can be calculated with the
        ///  telveRex_SamplesToAverage function. If you know how large a window you plan
        ///  to use for your measurements in seconds, you can multiply it with the
        ///  sample rate to get samples in each record. Then you would finally divide
        ///  by the record size to get the percentage.
        /// <para>Defined Values</para>
        /// 0.0: 0.0  1.0: 1.0 
        /// </summary>
        public double TransientPercent
        {
            get
            {
                // The documented defined values are 0.0 and 1.0, so this is stored as a fraction:
                // a 0.25 s window at 1 MS/s with a 1,000,000-sample record gives 250,000 /
                // 1,000,000 = 0.25.
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasFilterTransientWaveformPercent, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasFilterTransientWaveformPercent, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of digital filter that NI-SCOPE uses for measurements.
        /// </summary>
        public ScopeMeasurementFilterType Type
        {
            get
            {
                using (Session.Utility.Lock())
                    return (ScopeMeasurementFilterType)Session.Properties.GetEnum(ScopePropertyId.MeasFilterType, this.ChannelString);
            }
            set
            {
                // Sends the enum's underlying integer; the enum values must match the driver's
                // numeric codes.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(ScopePropertyId.MeasFilterType, this.ChannelString, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the filter, in Hz.
        /// </summary>
        public double Width
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasFilterWidth, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasFilterWidth, this.ChannelString, value);
            }
        }
    }
}
