/*
 * Exports an enum type converter for SampleRateLevel under the name "SampleRateLevel", with all
 * behaviour inherited from EnumSerializer; Preserve keeps its members.
 */
using System.Diagnostics.CodeAnalysis;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.RuntimeSerialization;
using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SampleRateLevel), "SampleRateLevel")]
    internal class SampleRateLevelSerializer : EnumSerializer<SampleRateLevel>
    {
    }
}
