/*
 * Adds pulses per revolution, as an unsigned count, to counter input configuration.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IAngularEncoderConfigurationMediator : ICounterInputConfigurationMediator
    {
        uint PulsesPerRevolution { get; }
    }
}
