using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents the results of using <see cref="MapReference(MappingQuery)"/>
    /// to locate an existing code definition that is defined outside of LabVIEW 8.6 Classic.
    /// </summary>
    internal class MappedEnvoyDependencyTargetBuilder : DependencyTargetBuilder
    {
        private readonly ScheduledDependency _dependency;
        private readonly ConversionEntryBuilder _callerEntryBuilder;
        private readonly MappingQuery _mappingQuery;

        public MappedEnvoyDependencyTargetBuilder(ScheduledDependency dependency, ConversionEntryBuilder callerEntryBuilder, MappingQuery mappingQuery)
        {
            _dependency = dependency;
            _callerEntryBuilder = callerEntryBuilder;
            _mappingQuery = mappingQuery;
        }

        /// <inheritdoc/>
        public override DependencyTarget BuildDependencyTarget(Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries)
        {
            // The caller's builder must already have a built entry in the dictionary, or the
            // lookup throws.
            return new MappedEnvoyDependencyTarget(_dependency, conversionEntries[_callerEntryBuilder], _mappingQuery);
        }
    }
}
