/*
 * Builds thermocouple details from three parts: the measurement name, the thermocouple type placed
 * inside its own localized format, and the physical range. It also adds the thermocouple type to
 * the properties that refresh those details.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal class ThermocoupleSensorDetailsProvider : RangeSensorDetailsProvider<ThermocoupleSensorModel>
    {
        public static IDetailsProvider Instance
        {
            get;
        } = new ThermocoupleSensorDetailsProvider();

        private ThermocoupleSensorDetailsProvider()
        {
        }

        public override string GetDetails(ThermocoupleSensorModel model)
        {
            // The inner format runs first, so the type label is a finished string before it fills
            // the middle slot of the three-item format.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatThreeItems, model.PhysicalMeasurement.GetLocalizedString(), string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ThermocoupleTypeFormatted, model.ThermocoupleType.GetLocalizedString()), GetPhysicalRangeString(model));
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(ThermocoupleSensorModel model)
        {
            return new List<string>(base.GetPropertiesAffectingDetails(model)) { ThermocoupleSensorModel.ThermocoupleTypeName };
        }
    }
}
