/*
 * Turns parsed TEDS data into analog input channel settings: ParseTedsInformation and
 * CanConfigureChannel each report a TedsConfigurationStatus, and ConfigureChannel applies the
 * settings to the channel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    public interface ITedsChannelConfigurationStrategy
    {
        TedsConfigurationStatus ParseTedsInformation();
        TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel);
        void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel);
    }
}
