/*
 * Immutable records for one parsed advanced sequence: its name, channel, attribute ids, an
 * optional commit step that the parser leaves null when absent, and an ordered list of steps, each
 * a list of driver attributes.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.ImportExport;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ImportExport
{
    internal record DriverConfigurationAdvancedSequence(string Name, string Channel, IReadOnlyList<int> AttributeIds, DriverConfigurationAdvancedSequenceStep CommitStep, IReadOnlyList<DriverConfigurationAdvancedSequenceStep> Steps);
    internal record DriverConfigurationAdvancedSequenceStep(IReadOnlyList<DriverConfigurationAttribute> Attributes);
}
