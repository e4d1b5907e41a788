/*
 * Exported through MEF as an IInputModelProvider, this provider accepts a counter input only when
 * its sensor class is EdgeCounter and the device datasheet lists CountEdges among its measurement
 * types. It then builds the model through EdgeCounterInputModel's XML factory method.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class EdgeCounterInputModelProvider : CounterInputModelProvider
    {
        /// <inheritdoc />
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.EdgeCounter)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(CIMeasurementType.CountEdges))
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        public override InputModel CreateModel(IElementCreateInfo info)
        {
            // The factory constructs the model and calls Initialize(info), so models made here go
            // through the same path as models parsed from XML.
            return EdgeCounterInputModel.Create(info);
        }
    }
}
