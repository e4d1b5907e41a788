/*
 * Registers an EnumSerializer for ScaleType under the name "ScaleType"; Preserve keeps every
 * member from linker removal.
 */
using Foundation;

using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverterAttribute(typeof(ScaleType), "ScaleType")]
    internal class ScaleTypeSerializer : EnumSerializer<ScaleType>
    {
    }
}
