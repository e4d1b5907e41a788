/*
 * Reports a digital input's details as exactly the text its digital filter model produces. The
 * names of properties that affect those details are the base list plus the filter model's names.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders
{
    internal class DigitalInputDetailsProvider : InputDetailsProvider<DigitalInputModel>
    {
        DigitalInputDetailsProvider() { }

        public static IDetailsProvider Instance { get; } = new DigitalInputDetailsProvider();

        public override string GetDetails(DigitalInputModel model)
        {
            return model.DigitalFilterModel.GetDetails();
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(DigitalInputModel model)
        {
            var propertiesAffectingDetails = new List<string>(base.GetPropertiesAffectingDetails(model));
            propertiesAffectingDetails.AddRange(model.DigitalFilterModel.GetPropertiesAffectingDetails());
            return propertiesAffectingDetails;
        }
    }
}
