/*
 * Default details behaviour for every sensor model: no properties affect the details and the text
 * is empty. Subclasses override only what they actually display.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal abstract class SensorDetailsProvider<T> : DetailsProvider<T> where T : SensorModel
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
