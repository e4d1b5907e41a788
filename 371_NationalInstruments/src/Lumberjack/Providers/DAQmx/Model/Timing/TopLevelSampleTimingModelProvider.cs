using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// A class that provides the models for documents.
    /// </summary>
    [Export(typeof(ITopLevelTimingModelProvider))]
    public class TopLevelSampleTimingModelProvider : ITopLevelTimingModelProvider
    {
        /// <inheritdoc/>
        public IReadOnlyCollection<SampleRateLevel> SupportedLevels => new List<SampleRateLevel>
        {
            SampleRateLevel.Slow,
            SampleRateLevel.Medium,
            SampleRateLevel.Fast,
            SampleRateLevel.Counter,
            SampleRateLevel.LegacyCounter,
            SampleRateLevel.Digital
        };

        /// <inheritdoc/>
        public TimingModel CreateModel(ElementCreateInfo info) => TopLevelSampleTimingModel.Create(info);
    }
}
