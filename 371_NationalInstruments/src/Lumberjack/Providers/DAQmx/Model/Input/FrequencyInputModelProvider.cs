using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Exported through MEF, so it is discovered alongside the other input model providers.
    /// </summary>
    [Export(typeof(IInputModelProvider))]
    internal sealed class FrequencyInputModelProvider : CounterInputModelProvider
    {
        /// <summary>
        /// Angular velocity and custom measurements are served by this frequency model as well.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.Frequency,
            PhysicalMeasurement.AngularVelocity,
            PhysicalMeasurement.Custom
        };

        /// <summary>
        /// Requires a frequency counter sensor, a frequency measurement type and a non-empty
        /// frequency range; linear velocity is accepted only when the datasheet allows it for
        /// frequency counters.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
        {
            // NOTE: Angular velocity is internally mapped to Frequency as well (a custom Unit will be
            // created for Revs/Min), so we support the angular velocity measurement in this provider rather than
            // creating a separate provider.  Revs/Min is not one of the named angular velocities in the NIMI.
            var commonSupport = _supportedPhysicalMeasurements.Contains(physicalMeasurement) ||
                                (datasheet.SupportsLinearVelocityFrequencyCounter() && physicalMeasurement == PhysicalMeasurement.LinearVelocity);

            // Devices with legacy counters are rejected outright unless the feature toggle is on,
            // whatever the other checks would decide.
            if (datasheet.HasLegacyCounters() && !FlexLoggerDAQmxFeatureToggles.IsLegacyCounterFrequencySupportEnabled)
            {
                return false;
            }

            return commonSupport &&
                   sensorClass == SensorClass.FrequencyCounter &&
                   datasheet.SupportedMeasurementTypes.Contains(CIMeasurementType.Frequency) &&
                   datasheet.FrequencyRange.Any();
        }

        public override InputModel CreateModel(IElementCreateInfo info) => FrequencyInputModel.Create(info);
    }
}
