/*
 * Builds the details text for configured input channels by combining what the sensor model and the
 * input model each report. It also gathers the property names whose changes require that text to
 * be rebuilt. The generic class holds the logic for any input channel model type and is extended
 * by the analog input provider. The sealed non-generic class exposes a single shared instance for
 * plain input channel models.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Globalization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal abstract class InputChannelDetailsProvider<T> : DAQmxChannelDetailsProvider<T> where T: InputChannelModel
    {
        public override string GetDetails(T model)
        {
            if (!model.Configured)
                return LocalizedStrings.Unconfigured;

            string inputDetails = model.InputModel.GetDetails();
            string sensorDetails = model.SensorModel.GetDetails();

            // When both parts are empty this returns the sensor part unchanged, so the result may
            // itself be empty or null.
            if (string.IsNullOrEmpty(inputDetails))
                return sensorDetails;
            if (string.IsNullOrEmpty(sensorDetails))
                return inputDetails;
            else
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, sensorDetails, inputDetails);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            // The order is Available and Configured, then the sensor names, then the input names;
            // duplicates are kept.
            var propertiesAffectingDetails = new List<string>(base.GetPropertiesAffectingDetails(model));
            propertiesAffectingDetails.AddRange(model.SensorModel.GetPropertiesAffectingDetails());
            propertiesAffectingDetails.AddRange(model.InputModel.GetPropertiesAffectingDetails());
            return propertiesAffectingDetails;
        }
    }

    internal sealed class InputChannelDetailsProvider : InputChannelDetailsProvider<InputChannelModel>
    {
        public static IDetailsProvider Instance { get; } = new InputChannelDetailsProvider();

        private InputChannelDetailsProvider() { }
    }
}
