/*
 * Extends the filtered-analog details with the details of the counter's digital filter. It joins
 * the two texts with a two-item format only when both are non-empty; otherwise it returns
 * whichever one exists. The model is cast to CounterInputModel, so passing any other
 * AnalogFilteredInputModel throws InvalidCastException.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders
{
    internal class CounterInputDetailsProvider : AnalogFilteredInputDetailsProvider
    {
        CounterInputDetailsProvider() { }

        public static IDetailsProvider Instance { get; } = new CounterInputDetailsProvider();

        public override string GetDetails(AnalogFilteredInputModel model)
        {
            var baseDetails = base.GetDetails(model);
            var digitalFilterModelDetails = ((CounterInputModel) model)?.DigitalFilterModel.GetDetails();

            // With no analog filter, the text is only the digital filter's details. That may
            // itself be empty.
            if (string.IsNullOrEmpty(baseDetails))
            {
                return ((CounterInputModel) model)?.DigitalFilterModel.GetDetails();
            }
            if (string.IsNullOrEmpty(digitalFilterModelDetails))
            {
                return baseDetails;
            }

            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, baseDetails,
                digitalFilterModelDetails);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AnalogFilteredInputModel model)
        {
            var baseProperties = new List<string>(base.GetPropertiesAffectingDetails(model));
            // Appends the digital filter model's property names after the base list of Filter plus
            // the analog filter model's names.
            baseProperties.AddRange(((CounterInputModel) model)?.DigitalFilterModel.GetPropertiesAffectingDetails());
            return baseProperties;
        }
    }
}
