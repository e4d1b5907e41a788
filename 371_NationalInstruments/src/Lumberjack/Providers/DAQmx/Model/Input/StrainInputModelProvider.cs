/*
 * Exported through MEF as an input model provider for strain gage inputs. It accepts a request
 * only when the physical measurement is Strain, the sensor class is Bridge, the datasheet lists
 * the strain gage measurement type, and at least one of the general, quarter, half or full bridge
 * range lists is not empty. Accepted requests get models from StrainInputModel.Create.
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
    internal sealed class StrainInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// The checks run from cheapest to datasheet lookups, and each failing check returns false
        /// at once.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (physicalMeasurement != PhysicalMeasurement.Strain)
            {
                return false;
            }

            if (sensorClass != SensorClass.Bridge)
            {
                return false;
            }

            // Check the measurement type to see if a strain gage is supported
            var measurementTypes = datasheet.SupportedMeasurementTypes;
            // A device can offer bridge ranges without supporting strain gages, so the measurement
            // type is checked on its own.
            if (!measurementTypes.Contains(AIMeasurementType.StrainGage))
            {
                return false;
            }

            // Bridge excitation ranges only used for bridge type inputs
            return datasheet.BridgeRanges.Any() || datasheet.QuarterBridgeRanges.Any() ||
                datasheet.HalfBridgeRanges.Any() || datasheet.FullBridgeRanges.Any();
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return StrainInputModel.Create(info);
        }
    }
}
