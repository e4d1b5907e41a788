/*
 * Exported through MEF as an IInputModelProvider that offers ResistanceInputModel. IsSupported
 * checks, in order, the physical measurement, the sensor class, the datasheet measurement types
 * and finally the datasheet values, and returns false at the first check that fails.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class ResistanceInputModelProvider : AnalogInputModelProvider
    {
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (physicalMeasurement != PhysicalMeasurement.Resistance)
                return false;

            if (sensorClass != SensorClass.Resistance)
                return false;

            var supportedMeasurementTypes = datasheet.SupportedMeasurementTypes;
            if (!supportedMeasurementTypes.Contains(AIMeasurementType.Resistance))
                return false;

            var supportedResistanceRanges = datasheet.ResistanceRanges;
            var supportedExcitationValues = datasheet.SupportedInternalCurrentExcitationValues;

            // Both lists need at least one strictly positive entry. Ranges of [0, 0] or an empty
            // excitation list return false, while ranges [0, 100] with excitations [0.001] return
            // true.
            return supportedResistanceRanges.Any(r => r > 0) && supportedExcitationValues.Any(c => c > 0);
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return ResistanceInputModel.Create(info);
        }
    }
}
