/*
 * Range configuration for current inputs, adding the default shunt resistor location and the shunt
 * resistor value.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface ICurrentConfigurationMediator : IRangeConfigurationMediator
    {
        CurrentShuntResistorLocation DefaultShuntResistorLocation { get; }
        double ShuntResistorValue { get; }
    }
}
