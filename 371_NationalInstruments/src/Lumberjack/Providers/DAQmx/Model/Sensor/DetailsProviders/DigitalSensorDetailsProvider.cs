/*
 * Supplies a fixed localized details string for digital sensors that does not depend on any model
 * value.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders
{
    internal class DigitalSensorDetailsProvider : SensorDetailsProvider<DigitalSensorModel>
    {
        public static IDetailsProvider Instance
        {
            get;
        } = new DigitalSensorDetailsProvider();
        
        private DigitalSensorDetailsProvider()
        {
        }

        /// <summary>
        /// The property list stays the empty one from the base class, because nothing in the model
        /// changes this text.
        /// </summary>
        public override string GetDetails(DigitalSensorModel model)
        {
            return LocalizedStrings.DigitalLineInput;
        }
    }
}
