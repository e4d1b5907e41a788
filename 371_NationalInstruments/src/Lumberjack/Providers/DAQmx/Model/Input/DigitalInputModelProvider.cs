/*
 * Matches a digital input model to a request when the datasheet is a digital input datasheet and
 * the sensor class is DigitalLine, and creates it through DigitalInputModel.Create. Both checks
 * must pass, and any other combination is rejected.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Input model provider for DigitalInputModel
    /// </summary>
    [Export(typeof(IInputModelProvider))]
    internal sealed class DigitalInputModelProvider : IInputModelProvider
    {
        /// <inheritdoc/>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IDatasheet datasheet)
        {
            // Checked first, because the created model casts its datasheet to
            // IDigitalInputDatasheet.
            if (!(datasheet is IDigitalInputDatasheet))
            {
                return false;
            }

            if (sensorClass != SensorClass.DigitalLine)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc/>
        public InputModel CreateModel(IElementCreateInfo info)
        {
            return DigitalInputModel.Create(info);
        }
    }
}
