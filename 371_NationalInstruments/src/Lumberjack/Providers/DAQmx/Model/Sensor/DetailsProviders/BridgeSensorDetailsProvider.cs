/*
 * Builds the details summary for bridge sensors from three parts: the measurement name, the bridge
 * configuration and the physical range, joined through the three-item localized format. It also
 * reports which properties should trigger a refresh of that summary.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal class BridgeSensorDetailsProvider : RangeSensorDetailsProvider<BridgeSensorModel>
    {
        /// <summary>
        /// A single shared instance; the private constructor keeps callers from creating others.
        /// </summary>
        public static IDetailsProvider Instance
        {
            get;
        } = new BridgeSensorDetailsProvider();

        private BridgeSensorDetailsProvider()
        {
        }

        /// <inheritdoc />
        public override string GetDetails(BridgeSensorModel model)
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatThreeItems, 
                model.PhysicalMeasurement.GetLocalizedString(), model.BridgeConfiguration.GetLocalizedString(),  GetPhysicalRangeString(model));
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(BridgeSensorModel model)
        {
            // Keeps every property the range provider lists and adds the bridge configuration,
            // since GetDetails prints it.
            return new List<string>(base.GetPropertiesAffectingDetails(model)) { BridgeSensorModel.BridgeConfigurationName };
        }
    }
}
