/*
 * Chooses and builds a TEDS configuration strategy from the TedsInformation it is given.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    internal interface ITedsChannelConfigurationStrategyProvider
    {
        bool IsSupported(TedsInformation tedsInformation);
        ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation);
    }
}
