/*
 * Factory that checks a ConfigurationModel with IsSupported and builds its ConfigurationViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface IConfigurationViewModelProvider
    {
        bool IsSupported(ConfigurationModel model);
        ConfigurationViewModel CreateViewModel(ConfigurationModel model);
    }
}
