/*
 * Represents a built dependency target: it pairs the scheduled dependency with the ConversionEntry
 * it points to and attaches a usage-specific service object through the base class.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    internal class ConversionEntryDependencyTarget : DependencyTarget
    {
        internal ConversionEntry TargetEntry { get; }

        public ConversionEntryDependencyTarget(ScheduledDependency dependency, ConversionEntry targetEntry, object service)
            : base(dependency)
        {
            TargetEntry = targetEntry;

            // The service can be null, because the builder passes null for usages other than Name
            // and Signature.
            AttachService(service);
        }
    }
}
