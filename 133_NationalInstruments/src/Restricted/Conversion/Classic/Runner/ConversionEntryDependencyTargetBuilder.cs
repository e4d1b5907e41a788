/*
 * Holds a scheduled dependency together with its caller and target entry builders until the
 * conversion entries exist. BuildDependencyTarget then looks the builders up in the
 * builder-to-entry map and wraps the result in a ConversionEntryDependencyTarget. The service it
 * attaches is chosen by the dependency's target usage.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    internal class ConversionEntryDependencyTargetBuilder : DependencyTargetBuilder, ITargetConversionEntryBuilderDependency
    {
        // The caller of a dependency.
        // Needed to get the full resolution conversion for the caller for computing signatures (i.e. for subvis).
        private readonly ConversionEntryBuilder _callerEntryBuilder;
        /// <summary>
        /// The target builder is also exposed through TargetConversionEntryBuilder to satisfy
        /// ITargetConversionEntryBuilderDependency.
        /// </summary>
        private readonly ConversionEntryBuilder _targetEntryBuilder;
        
        private readonly ScheduledDependency _dependency;

        public ConversionEntryBuilder TargetConversionEntryBuilder => _targetEntryBuilder;

        public ConversionEntryDependencyTargetBuilder(ScheduledDependency dependency, ConversionEntryBuilder callerEntryBuilder, ConversionEntryBuilder targetEntryBuilder)
        {
            _dependency = dependency;
            _callerEntryBuilder = callerEntryBuilder;
            _targetEntryBuilder = targetEntryBuilder;
        }

        public override DependencyTarget BuildDependencyTarget(Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries)
        {
            object service = null;
            // Name usage needs only the target entry. Signature usage also needs the caller's
            // entry, because the signature is resolved through the caller's converter. Any other
            // usage leaves the service null.
            switch (_dependency.TargetUsage)
            {
                case DependencyTargetUsage.Name:
                {
                    service = new NameTarget(conversionEntries[_targetEntryBuilder]);
                    break;
                }
                case DependencyTargetUsage.Signature:
                {
                    // Both the caller and target builders must be in the map here; otherwise the
                    // lookup throws KeyNotFoundException.
                    service = new TopLevelSignatureTarget(conversionEntries[_callerEntryBuilder],
                        conversionEntries[_targetEntryBuilder]);
                    break;
                }
            }
            // The target builder is looked up again for every usage, so it must be in the map even
            // when no service was created.
            return new ConversionEntryDependencyTarget(_dependency, conversionEntries[_targetEntryBuilder], service);
        }
    }
}
