/*
 * Extension methods that find the first IDetailsProvider service on a UI model, falling back to
 * NullDetailsProvider.Instance when none is registered. They forward either the details text or
 * the properties affecting it to that provider. Each call repeats the service lookup.
 */
using System.Collections.Generic;

using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class UIModelExtensions
    {
        public static string GetDetails(this UIModel model)
        {
            var detailsProvider = model.QueryService<IDetailsProvider>().FirstOrDefault() ??
                NullDetailsProvider.Instance;

            return detailsProvider.GetDetails(model);
        }

        public static IReadOnlyCollection<string> GetPropertiesAffectingDetails(this UIModel model)
        {
            var detailsProvider = model.QueryService<IDetailsProvider>().FirstOrDefault() ??
                NullDetailsProvider.Instance;

            return detailsProvider.GetPropertiesAffectingDetails(model);
        }
    }
}
