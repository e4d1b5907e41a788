/*
 * Registers an EnumSerializer for the Unit enum under the name "Unit"; Preserve keeps all its
 * members from linker removal.
 */
using Foundation;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;
using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Unit), "Unit")]
    internal class UnitsSerializer : EnumSerializer<Unit>
    {
    }
}
