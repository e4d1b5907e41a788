/*
 * Base for encoder input providers. IsSupported accepts a counter input only when the sensor class
 * is Encoder, the requested physical measurement equals the derived class's
 * SupportedPhysicalMeasurement, and the datasheet lists its SupportedMeasurementType. Each check
 * returns false on its own failure.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    internal abstract class EncoderInputModelProvider : CounterInputModelProvider
    {
        /// <inheritdoc />
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Encoder)
            {
                return false;
            }

            if (SupportedPhysicalMeasurement != physicalMeasurement)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(SupportedMeasurementType))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each derived provider names the single physical measurement it handles, and IsSupported
        /// compares it for exact equality.
        /// </summary>
        protected abstract PhysicalMeasurement SupportedPhysicalMeasurement { get; }

        /// <summary>
        /// This is the driver measurement type that the device datasheet must list before the
        /// provider is offered.
        /// </summary>
        protected abstract CIMeasurementType SupportedMeasurementType { get; }
    }
}
