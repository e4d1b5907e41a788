/*
 * Exports an enum type converter for SensorClass under the name "SensorClass", taking all
 * behaviour from EnumSerializer; Preserve keeps its members.
 */
using System.Diagnostics.CodeAnalysis;

using Foundation;

using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SensorClass), "SensorClass")]
    internal class SensorClassSerializer : EnumSerializer<SensorClass>
    {
    }
}
