using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Temporary provider implementation for creating legacy chassis LegacyCounterTimingModel instances.
    /// </summary>
    [Export(typeof(IChassisTimingModelProvider))]
    public class LegacyCounterTimingModelProvider : IChassisTimingModelProvider
    {
        /// <inheritdoc cref="ITimingModelProvider"/>
        public IReadOnlyCollection<SampleRateLevel> SupportedLevels => new List<SampleRateLevel> { SampleRateLevel.LegacyCounter };

        /// <inheritdoc cref="ITimingModelProvider"/>
        public TimingModel CreateModel(ElementCreateInfo info) => LegacyCounterTimingModel.Create(info);
    }
}
