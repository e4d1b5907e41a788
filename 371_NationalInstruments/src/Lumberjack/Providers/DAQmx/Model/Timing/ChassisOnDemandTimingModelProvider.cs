using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Provider implementation for creating chassis ChassisOnDemandTimingModel instances. Distinct from top-level onDemand timing
    /// </summary>
    [Export(typeof(IChassisTimingModelProvider))]
    public class ChassisOnDemandTimingModelProvider : IChassisTimingModelProvider
    {
        /// <inheritdoc cref="ITimingModelProvider"/>
        public IReadOnlyCollection<SampleRateLevel> SupportedLevels => new List<SampleRateLevel> { SampleRateLevel.OnDemand };

        /// <inheritdoc cref="ITimingModelProvider"/>
        public TimingModel CreateModel(ElementCreateInfo info) => ChassisOnDemandTimingModel.Create(info);
    }
}
