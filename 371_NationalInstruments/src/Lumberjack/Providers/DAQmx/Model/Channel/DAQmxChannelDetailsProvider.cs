/*
 * Base for DAQmx channel details providers that supplies the two property names, Available and
 * Configured, from which the input and output providers start their own lists.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal abstract class DAQmxChannelDetailsProvider<T> : DetailsProvider<T> where T : SubsystemChannel
    {
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            return new List<string> { "Available", "Configured" };
        }
    }
}
