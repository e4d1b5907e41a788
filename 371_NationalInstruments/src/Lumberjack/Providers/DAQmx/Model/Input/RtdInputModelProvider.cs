/*
 * Exported through MEF as an input model provider. It accepts an RTD sensor class only when the
 * datasheet lists the RTD measurement type and at least one RTD resistance range, which ensures
 * MaximumRtdResistanceRange has data. Otherwise it creates models through RtdInputModel.Create.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class RtdInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// The physical measurement is not checked; only the sensor class and the datasheet decide.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Rtd)
            {
                return false;
            }

            return datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Rtd) && datasheet.RtdResistanceRanges.Any();
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return RtdInputModel.Create(info);
        }
    }
}
