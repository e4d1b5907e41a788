/*
 * Counter settings for edge counting: the initial and PFI reset values, each also in unscaled
 * form, the increment per pulse, and whether the count resets on a PFI line.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IEdgeCounterConfigurationMediator : ICounterInputConfigurationMediator
    {
        double PFIResetValue { get; }
        double UnscaledInitialValue { get; }
        double UnscaledPFIResetValue { get; }
        double IncrementPerPulse { get; }
        double InitialValue { get; }
        bool ResetCountOnPFILine { get; }
    }
}
