using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the time histogram measurement settings of a channel.</summary>
    public sealed class ScopeChannelMeasurementTimeHistogram : ScopeSubObject
    {
        internal ScopeChannelMeasurementTimeHistogram(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Gets or sets the high difference for building a time histogram.
        /// </summary>
        public double HighVolts
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasTimeHistogramHighVolts, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasTimeHistogramHighVolts, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the low difference for building a time histogram.
        /// </summary>
        public double LowVolts
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasTimeHistogramLowVolts, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasTimeHistogramLowVolts, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of bins in the histogram. This value ranges from 2 to 512 inclusive.
        /// </summary>
        public long Size
        {
            get
            {
                // Widened from Int32. The summary states a range of 2 to 512 bins; that range is
                // not checked here.
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasTimeHistogramSize, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("Size", ScopePropertyId.MeasTimeHistogramSize, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the high end of the histogram time difference range in seconds.
        /// </summary>
        public PrecisionTimeSpan HighTime
        {
            get
            {
                // The driver stores seconds as a double, so precision is limited to what a double
                // of seconds can hold.
                using (Session.Utility.Lock())
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.MeasTimeHistogramHighTime, this.ChannelString));
            }
            set
            {
                // Converted through TotalSeconds, so sub-double precision in the PrecisionTimeSpan
                // is lost on write.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasTimeHistogramHighTime, this.ChannelString, value.TotalSeconds);
            }
        }

        /// <summary>
        /// Gets or sets the low end of the histogram time difference range in seconds.
        /// </summary>
        public PrecisionTimeSpan LowTime
        {
            get
            {
                using (Session.Utility.Lock())
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.MeasTimeHistogramLowTime, this.ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasTimeHistogramLowTime, this.ChannelString, value.TotalSeconds);
            }
        }
    }
}
