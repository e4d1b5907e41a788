using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// <see cref="ICutoffFrequencyCalculationStrategy"/> implementation that adjusts the calculation of the cutoff frequency
    /// when there are changes to timing of the associated <see cref="FilterModel"/>. This is intended to be used with filter designs
    /// that do not consider the timing rate when calculating the cutoff frequency (e.g. <see cref="Filter.Butterworth"/>).
    /// </summary>
    public abstract class TimingBasedCutoffFrequencyCalculationStrategy : CutoffFrequencyCalculationStrategy
    {
        /// <summary>
        /// When overridden in a derived class, gets the timing rate of the <see cref="FilterModel"/> that
        /// is associated with this strategy.
        /// </summary>
        protected abstract double TimingRate { get; }

        /// <summary>
        /// When overridden in a derived class, gets the new cutoff frequency based on the new timing rate.
        /// </summary>
        /// <returns>
        /// A Double that represents the new cutoff frequency.
        /// </returns>
        protected abstract double GetNewCutoffFrequency();

        /// <summary>
        /// Gets a value indicating whether or not there are such cutoff frequency available.
        /// </summary>
        public override bool AreCutoffFrequenciesAvailable => !TimingModel.IsInvalidTimingRate(TimingRate);

        /// <summary>
        /// Must be invoked when the timing changes so that the cutoff frequency
        /// can be updated accordingly.
        /// </summary>
        /// <param name="rate">The timing rate of the task associated with the <see cref="FilterModel"/>.</param>
        protected void OnTimingRateChanged(double rate)
        {
            // An invalid rate leaves no cutoff to compute, so NaN marks the cutoff as unknown.
            if (TimingModel.IsInvalidTimingRate(rate))
            {
                FilterModel.UpdateCutoffFrequency(double.NaN);
            }
            else
            {
                // GetNewCutoffFrequency reads TimingRate rather than the rate argument, so derived
                // classes must already report the new rate before this is called.
                double cutoffFrequency = GetNewCutoffFrequency();
                FilterModel.UpdateCutoffFrequency(cutoffFrequency);
            }
        }

        /// <summary>
        /// Invoked when the sample rate changes. This will cause the existing cutoff frequency to be cleared so that it can be recalculated.
        /// </summary>
        /// <param name="sampleRate"></param>
        public override void OnRequestedSampleRateChanged(double sampleRate)
        {
            // A requested rate is not yet applied, so the cutoff is only cleared here;
            // OnTimingRateChanged later recomputes it from the applied rate.
            OnRequestedTimingRateChanged(sampleRate);
        }


        /// <summary>
        /// Invoked when the sample clock timebase rate of the task associated with the <see cref="FilterModel"/> changes.
        /// This will cause the existing cutoff frequency to be cleared so that it can be recalculated.
        /// </summary>
        /// <param name="sampleClockTimebaseRate"></param>
        public override void OnRequestedSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
            OnRequestedTimingRateChanged(sampleClockTimebaseRate);
        }
        
        private void OnRequestedTimingRateChanged(double timingRate)
        {
            // The timingRate argument is not used; any requested change clears the cutoff to NaN,
            // which details text shows as "Calculating".
            FilterModel.UpdateCutoffFrequency(double.NaN);
        }
    }
}
