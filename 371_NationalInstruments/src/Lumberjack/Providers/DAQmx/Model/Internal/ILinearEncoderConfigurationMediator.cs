/*
 * Adds distance per pulse to counter input configuration for linear encoders.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface ILinearEncoderConfigurationMediator : ICounterInputConfigurationMediator
    {
        double DistancePerPulse { get; }
    }
}
