/*
 * Reports, through one shared instance, that the value per pulse with its unit, and the resettable
 * initial value with its reset count, affect the details of a pulse counter scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class PulseCounterScaleDetailsProvider : ScaleDetailsProvider<PulseCounterScaleModel>
    {
        private PulseCounterScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new PulseCounterScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(PulseCounterScaleModel model)
        {
            // A new four-name list is built per call and is the same for every model; the details
            // text itself stays empty.
            return new List<string>
            {
                ValuePerPulsePropertyModel.ValueName,
                ValuePerPulsePropertyModel.UnitName,
                ResettableInitialValueScalePropertyModel.ValueName,
                ResettableInitialValueScalePropertyModel.ResetValueCountName
            };
        }
    }
}
