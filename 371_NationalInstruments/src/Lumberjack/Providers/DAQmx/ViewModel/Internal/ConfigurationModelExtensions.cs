/*
 * Builds the view model for a configuration model by asking the composition host's shared exports
 * for the first provider that reports support for it; the one-argument overload uses the model's
 * own Host.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class ConfigurationModelExtensions
    {
        internal static ConfigurationViewModel CreateViewModel(this ConfigurationModel model)
        {
            return CreateViewModel(model, model.Host);
        }

        internal static ConfigurationViewModel CreateViewModel(this ConfigurationModel model, ICompositionHost? host)
        {
            Log.Assert(3197636138u, host is not null, "The Host must not be null when creating a ConfigurationViewModel");
            // When several providers support the model, the first in export order wins; if none
            // does, the result is null, which is rejected below.
            var viewModelProvider = host.GetSharedExportedValues<IConfigurationViewModelProvider>().FirstOrDefault(p => p.IsSupported(model));
            if (viewModelProvider is null)
                throw new NotImplementedException("No ViewModelProvider exists for " + model.GetType().Name);
            return viewModelProvider.CreateViewModel(model);
        }
    }
}
