using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Provides instances of chassis sample timing model
    /// </summary>
    [Export(typeof(IChassisTimingModelProvider))]
    public class ChassisSampleTimingModelProvider : IChassisTimingModelProvider
    {
        /// <inheritdoc cref="ITimingModelProvider"/>
        public IReadOnlyCollection<SampleRateLevel> SupportedLevels => new List<SampleRateLevel>
        {
            SampleRateLevel.Slow,
            SampleRateLevel.Medium,
            SampleRateLevel.Fast,
            SampleRateLevel.Counter,
            SampleRateLevel.Digital
        };

        /// <inheritdoc cref="ITimingModelProvider"/>
        public TimingModel CreateModel(ElementCreateInfo info) => ChassisSampleTimingModel.Create(info);
    }
}
