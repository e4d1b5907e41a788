/*
 * Builds RTD sensor details as the measurement name and the physical range, joined by the two-item
 * localized format. It keeps the range provider's property list unchanged.
 */
using System.Globalization;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal class RtdSensorDetailsProvider : RangeSensorDetailsProvider<RtdSensorModel>
    {
        /// <summary>
        /// A single shared instance, reachable only through this property because the constructor
        /// is private.
        /// </summary>
        public static IDetailsProvider Instance
        {
            get;
        } = new RtdSensorDetailsProvider();

        private RtdSensorDetailsProvider()
        {
        }

        /// <inheritdoc />
        public override string GetDetails(RtdSensorModel model)
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DetailsFormatTwoItems, model.PhysicalMeasurement.GetLocalizedString(), GetPhysicalRangeString(model));
        }
    }
}
