/*
 * Registers an EnumSerializer for PhysicalMeasurement under the name "PhysicalMeasurement";
 * Preserve keeps all members from linker removal.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;
using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(PhysicalMeasurement), "PhysicalMeasurement")]
    internal class PhysicalMeasurementSerializer : EnumSerializer<PhysicalMeasurement>
    {
    }
}
