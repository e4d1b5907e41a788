/*
 * Registers an EnumSerializer for TerminalConfiguration under the name "TerminalConfiguration";
 * Preserve keeps its members from linker removal.
 */
using Foundation;

using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(TerminalConfiguration), "TerminalConfiguration")]
    internal class TerminalConfigurationSerializer : EnumSerializer<TerminalConfiguration>
    {
    }
}
