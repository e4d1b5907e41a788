/*
 * Default details provider for scale models: it reports no properties affecting details and an
 * empty details string; the derived providers here override only the property list.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal abstract class ScaleDetailsProvider<T> : DetailsProvider<T> where T : ScaleModel
    {
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model) => Array.Empty<string>();

        public override string GetDetails(T model) => string.Empty;
    }
}
