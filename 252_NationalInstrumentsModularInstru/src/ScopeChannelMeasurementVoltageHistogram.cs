using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the voltage histogram measurement settings of a channel.</summary>
    public sealed class ScopeChannelMeasurementVoltageHistogram : ScopeSubObject
    {
        internal ScopeChannelMeasurementVoltageHistogram(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Gets or sets the high voltage value for building a voltage histogram.
        /// </summary>
        public double HighVolts
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasVoltageHistogramHighVolts, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasVoltageHistogramHighVolts, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the low voltage value for building a voltage histogram.
        /// </summary>
        public double LowVolts
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasVoltageHistogramLowVolts, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasVoltageHistogramLowVolts, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of bins in the histogram. This value ranges from 2 to 512 inclusive.
        /// </summary>
        public long Size
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasVoltageHistogramSize, this.ChannelString);
            }
            set
            {
                // Narrowed to Int32 with "Size" as the reported name; the 2 to 512 bin range from
                // the summary is not checked here.
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("Size", ScopePropertyId.MeasVoltageHistogramSize, this.ChannelString, value);
            }
        }
    }
}
