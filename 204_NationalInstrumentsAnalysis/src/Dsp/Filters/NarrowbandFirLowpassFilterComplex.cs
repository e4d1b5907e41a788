namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines methods to filter and to get filter coefficients between a low cutoff frequency and a high cutoff frequency.
    /// </summary>
    public class NarrowbandFirLowpassFilterComplex : NarrowbandFirFilterComplexBase
    {
        /// <summary>
        /// Initializes an instance of <see cref="NarrowbandFirLowpassFilterComplex"/> class.
        /// </summary>
        public NarrowbandFirLowpassFilterComplex(double samplingFrequency, double passbandFrequency, double stopbandFrequency, double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            // The licenser is constructed before anything else so an unlicensed caller fails
            // before the filter type is set; the instance itself is discarded.
            new Restricted.AnalysisLicenser();
            // The base constructor stores the frequencies; this subclass only fixes the band to
            // lowpass, so the base presumably reads FilterType when it designs or filters.
            FilterType = Internal.FilterType.LowPass;
        }

        /// <summary>
        /// Initializes an instance of <see cref="NarrowbandFirLowpassFilterComplex"/> class.
        /// </summary>
        public NarrowbandFirLowpassFilterComplex(double samplingFrequency, double passbandFrequency, double stopbandFrequency, double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            // Same licensing step as the shorter constructor, run after the base has already
            // stored ripple and attenuation.
            new Restricted.AnalysisLicenser();
            FilterType = Internal.FilterType.LowPass;
        }
    }
}
