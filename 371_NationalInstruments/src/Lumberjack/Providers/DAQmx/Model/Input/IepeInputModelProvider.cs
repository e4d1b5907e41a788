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
    internal sealed class IepeInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// Every requirement must hold: IEPE sensor, voltage measurement, internal current
        /// excitation and AC coupling; the first failure returns false.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.IEPE)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Voltage))
            {
                return false;
            }

            // Internal excitation is required for IEPE support. External would be possible in theory, but
            // we would need to add support on the UI side to configure an actual excitation voltage value.
            if (!datasheet.SupportedIepeCurrentExcitationSources.Contains(NationalInstruments.DAQmx.Api.Internal.ExcitationSource.Internal))
            {
                return false;
            }

            // AC coupling must be available on the device for IEPE sensors to be offered.
            if (!datasheet.SupportedCouplings.Contains(Coupling1.AC))
            {
                return false;
            }

            return true;
        }

        public override InputModel CreateModel(IElementCreateInfo info) => IepeInputModel.Create(info);
    }
}
