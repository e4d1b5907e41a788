using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Mediates the configuration of a differential transformer (LVDT, RVDT) channel, a displacement
    /// measured as a range.
    /// </summary>
    internal interface IDisplacementConfigurationMediator : IRangeConfigurationMediator
    {
    }

    internal sealed class DisplacementConfigurationMediator : AnalogInputConfigurationMediator, IDisplacementConfigurationMediator
    {
        public DisplacementConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }
    }
}
