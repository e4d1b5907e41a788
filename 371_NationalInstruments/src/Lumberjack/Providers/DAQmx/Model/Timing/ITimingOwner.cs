/*
 * Owns the timing models and resolves them by sample rate level: GetDesiredSampleRateForLevel
 * gives the rate wanted for a level, and GetTimingForLevel gives the model serving it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    internal interface ITimingOwner
    {
        IReadOnlyList<TimingModel>  TimingModels { get; }

        double GetDesiredSampleRateForLevel(SampleRateLevel sampleRateLevel);

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Called a Tier because that's the terminology used in AnalogInputTask.")]
        TimingModel GetTimingForLevel(SampleRateLevel sampleRateLevel);
    }
}
