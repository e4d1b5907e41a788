using NationalInstruments.Conversion.Classic.Runner;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Provides implementation for helper methods
    /// </summary>
    public static class QualifiedNameTypeExtension
    {
        /// <summary>
        /// Create scheduled dependencies to this type.
        /// </summary>
        public static IEnumerable<ScheduledDependency> Dependencies(this IQualifiedNameType type,
                                                                    ConversionPhase usagePhase)
        {
            // LabVIEW object refnums yield no dependency at all, so callers get an empty sequence
            // and must cope with that.
            if (type is LabVIEWObjectRefnumType)
            {
                // makes no sense to create a dependency here
                return Enumerable.Empty<ScheduledDependency>();
            }

            // Exactly one dependency is produced, keyed by the type's qualified name and marked as
            // a signature usage in the requested phase.
            return EnumerableHelper.ToEnumerable(
                new ScheduledDependency(
                    new QualifiedNameDependencyIdentifier(type.TypeQualifiedName),
                    usagePhase,
                    DependencyTargetUsage.Signature));
        }
    }
}
#pragma warning restore 618
