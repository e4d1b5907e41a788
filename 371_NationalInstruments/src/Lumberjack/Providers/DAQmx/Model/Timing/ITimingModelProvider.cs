/*
 * Factory for timing models that also reports, as a read-only collection, the sample rate levels
 * it supports.
 */
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    public interface ITimingModelProvider
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Called a Tier because that's the terminology used in AnalogInputTask.")]
        IReadOnlyCollection<SampleRateLevel> SupportedLevels { get; }

        /// <summary>
        /// Takes the concrete ElementCreateInfo, not the IElementCreateInfo that the other model
        /// providers take.
        /// </summary>
        TimingModel CreateModel(ElementCreateInfo info);
    }
}
