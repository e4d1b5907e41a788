/*
 * Registers an enum serializer for PhysicalGeneration under the name "PhysicalGeneration", taking
 * all conversion behaviour from EnumSerializer; Preserve keeps its members from being stripped by
 * a linker.
 */
using System.Diagnostics.CodeAnalysis;

using Foundation;

using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

using Annotation = System.ComponentModel.DataAnnotations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(PhysicalGeneration), "PhysicalGeneration")]
    internal class PhysicalGenerationSerializer : EnumSerializer<PhysicalGeneration>
    {
    }
}
