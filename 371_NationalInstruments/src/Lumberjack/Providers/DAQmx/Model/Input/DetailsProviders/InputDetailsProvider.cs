/*
 * Base for input details providers. By default it reports no details and no properties affecting
 * them, so subclasses override only what applies.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders
{
    internal abstract class InputDetailsProvider<T> : DetailsProvider<T> where T : InputModel
    {
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            return Array.Empty<string>();
        }

        public override string GetDetails(T model)
        {
            return string.Empty;
        }
    }
}
