using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Base class for the OnDemand timing model
    /// </summary>
    public abstract class BaseOnDemandTimingModel : TimingModel
    {
        /// <inheritdoc cref="TimingModel.ForDisplay"/>
        public override string ForDisplay => LocalizedStrings.OnDemandSampleMode;

        /// <inheritdoc cref="TimingModel.DesiredRate"/>
        public override double DesiredRate => double.NaN;

        /// <summary>
        /// The sample rate argument is ignored; on-demand tasks have no clock to configure.
        /// </summary>
        internal override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            // just configure for on demand
            task.SetSampTimingType(SampleTimingType.OnDemand);
        }

        /// <summary>
        /// Both outputs are NaN, matching DesiredRate, so callers must treat NaN as "no rate"
        /// rather than as a number.
        /// </summary>
        internal override void QueryTiming(IDaqTask task, out double sampleRate, out double sampleClockTimebaseRate)
        {
            // no-op for now
            sampleRate = double.NaN;
            sampleClockTimebaseRate = double.NaN;
        }
    }
}
