/*
 * Declares a provider contract that reports whether it can handle a given DAQmx module model and
 * builds that model's view model using a channel provider strategy.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface IModuleViewModelProvider
    {
        bool IsSupported(DAQmxModuleModel model);
        DAQmxModuleViewModel CreateViewModel(DAQmxModuleModel model, IChannelProviderStrategy strategy);
    }
}
