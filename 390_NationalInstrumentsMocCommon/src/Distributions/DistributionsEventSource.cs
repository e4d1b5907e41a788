/*
 * Emits trace events around distribution builds and package-dependency calculation through one
 * EventSource instance reached via Log. Callers use the public NonEvent overloads, which take a
 * distribution definition or an envoy. Each overload checks whether informational events with the
 * benchmark keyword are enabled, and only then builds a qualified name and passes it to a private
 * event method of the same name. Each private method writes its event under an id from
 * DistributionsTraceEventId, and that id has to equal the one in its Event attribute. A nested
 * class exports the source name through IEventSourceProvider as a shared composition part.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions
{
    /// <summary>
    /// Event source for tracing distribution builds.
    /// </summary>
    [SuppressMessage(FxCopRules.DesignCategory, FxCopRules.DesignFxCopSa06410, Justification = FxCopRules.DesignFxCopSa06410Justification)]
    [EventSource(Name = EventSourceName)]
    internal sealed class DistributionsEventSource : EventSourceBase
    {
        #region Static Fields

        /// <summary>
        /// Lazy defers construction until Log is first read. The default Lazy mode is thread-safe,
        /// so concurrent first reads still create a single instance, and every caller writes to the
        /// same source.
        /// </summary>
        private static readonly Lazy<DistributionsEventSource> _log = new Lazy<DistributionsEventSource>(() => new DistributionsEventSource());

        #endregion

        #region Static Properties

        /// <summary>
        /// Gets the log for distributions.
        /// </summary>
        public static DistributionsEventSource Log => _log.Value;

        #endregion

        #region EventSource Names

        /// <summary>
        /// The EventSource attribute and the nested provider both use this name, and listeners
        /// enable the source by it, so a listener still asking for an old name receives nothing
        /// after a rename.
        /// </summary>
        public const string EventSourceName = "NI-Distributions";

        #endregion

        #region Event Ids

        /// <summary>
        /// The members are numbered implicitly, and each number is used both in an Event attribute
        /// and in a WriteEvent call. Inserting or reordering members renumbers every event after
        /// that point.
        /// </summary>
        public enum DistributionsTraceEventId
        {
            /// <summary>
            /// None takes 0 and is used by no event, so the real events run from
            /// BuildDistributionStart = 1 to CalculatePackageDependenciesStop = 4.
            /// </summary>
            None,
            BuildDistributionStart,
            BuildDistributionStop,
            CalculatePackageDependenciesStart,
            CalculatePackageDependenciesStop
        }
        #endregion


        #region Generic Keywords

        /// <summary>Reserved for use by the Diagnostics infrastructure.</summary>
        public static class Keywords
        {
            /// <summary>Benchmark Checkpoints</summary>
            public const EventKeywords BenchmarkCheckpoint = (EventKeywords)0x400000000;
        }
        #endregion

        #region Distribution Event logging

        /// <summary>
        /// EventSource treats this private method as an event because it has no NonEvent attribute.
        /// Its id, level and keyword come from the attribute, and the message's {0} is filled from
        /// distributionName.
        /// </summary>
        [SuppressMessage(FxCopRules.DesignCategory, FxCopRules.DesignFxCopSa06415, Justification = FxCopRules.DesignFxCopSa06415Justification)]
        [SuppressMessage(FxCopRules.NationalInstrumentsDesignCategory, FxCopRules.NationalInstrumentsDesignFxCopSa130, Justification = FxCopRules.NationalInstrumentsDesignFxCopSa130Justification)]
        [Event((int)DistributionsTraceEventId.BuildDistributionStart, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint, Message = "Building distribution: {0}")]
        private void BuildDistributionStart(string distributionName)
        {
            // Parameters as strings to avoid excessive allocation when tracing disabled. (WriteEvent will allocate)
            WriteEvent((int)DistributionsTraceEventId.BuildDistributionStart, distributionName);
        }

        /// <summary>
        /// A listener can pair this with the start event because both events carry a name built the
        /// same way from the same definition.
        /// </summary>
        [SuppressMessage(FxCopRules.DesignCategory, FxCopRules.DesignFxCopSa06415, Justification = FxCopRules.DesignFxCopSa06415Justification)]
        [SuppressMessage(FxCopRules.NationalInstrumentsDesignCategory, FxCopRules.NationalInstrumentsDesignFxCopSa130, Justification = FxCopRules.NationalInstrumentsDesignFxCopSa130Justification)]
        [Event((int)DistributionsTraceEventId.BuildDistributionStop, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint, Message = "Finished building distribution: {0}")]
        private void BuildDistributionStop(string distributionName)
        {
            // Parameters as strings to avoid excessive allocation when tracing disabled. (WriteEvent will allocate)
            WriteEvent((int)DistributionsTraceEventId.BuildDistributionStop, distributionName);
        }

        /// <summary>
        /// Same pattern as the build events, but keyed to the dependency-calculation ids 3 and 4.
        /// </summary>
        [SuppressMessage(FxCopRules.DesignCategory, FxCopRules.DesignFxCopSa06415, Justification = FxCopRules.DesignFxCopSa06415Justification)]
        [SuppressMessage(FxCopRules.NationalInstrumentsDesignCategory, FxCopRules.NationalInstrumentsDesignFxCopSa130, Justification = FxCopRules.NationalInstrumentsDesignFxCopSa130Justification)]
        [Event((int)DistributionsTraceEventId.CalculatePackageDependenciesStart, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint, Message = "Calculating package dependencies: {0}")]
        private void CalculatePackageDependenciesStart(string distributionName)
        {
            // Parameters as strings to avoid excessive allocation when tracing disabled. (WriteEvent will allocate)
            WriteEvent((int)DistributionsTraceEventId.CalculatePackageDependenciesStart, distributionName);
        }

        /// <summary>
        /// Closes the interval opened by CalculatePackageDependenciesStart for the same envoy name.
        /// </summary>
        [SuppressMessage(FxCopRules.DesignCategory, FxCopRules.DesignFxCopSa06415, Justification = FxCopRules.DesignFxCopSa06415Justification)]
        [SuppressMessage(FxCopRules.NationalInstrumentsDesignCategory, FxCopRules.NationalInstrumentsDesignFxCopSa130, Justification = FxCopRules.NationalInstrumentsDesignFxCopSa130Justification)]
        [Event((int)DistributionsTraceEventId.CalculatePackageDependenciesStop, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint, Message = "Finished calculating package dependencies: {0}")]
        private void CalculatePackageDependenciesStop(string distributionName)
        {
            // Parameters as strings to avoid excessive allocation when tracing disabled. (WriteEvent will allocate)
            WriteEvent((int)DistributionsTraceEventId.CalculatePackageDependenciesStop, distributionName);
        }

        /// <summary>
        /// NonEvent keeps this public overload out of the event manifest. Inside, the string
        /// argument makes overload resolution pick the private event method.
        /// </summary>
        [NonEvent]
        public void BuildDistributionStart(DistributionDefinition distribution)
        {
            // The guard uses the same level and keyword as the event attribute. The qualified name
            // is built only when a listener would receive it, and when tracing is off the
            // distribution is never dereferenced.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                // Basic format of distribution name:
                // "ContainingDocumentName[ReferencingDirectoryName]/distribution name"
                BuildDistributionStart(
                    distribution.ReferencingEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        [NonEvent]
        public void BuildDistributionStop(DistributionDefinition distribution)
        {
            // Same guard as the start overload, so either both events of a pair are written or
            // neither is.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                // Uses ReferencingEnvoy just as the start overload does, so both events carry the
                // same name.
                BuildDistributionStop(
                    distribution.ReferencingEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        /// <summary>
        /// Takes the envoy directly instead of a distribution definition, so the name comes from
        /// this envoy itself.
        /// </summary>
        [NonEvent]
        public void CalculatePackageDependenciesStart(Envoy distributionEnvoy)
        {
            // Skips building the name when no listener has the benchmark keyword enabled.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                // The string argument selects the private event overload.
                CalculatePackageDependenciesStart(
                    distributionEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        /// <summary>
        /// Pairs with CalculatePackageDependenciesStart; pass the same envoy to both so their names
        /// match.
        /// </summary>
        [NonEvent]
        public void CalculatePackageDependenciesStop(Envoy distributionEnvoy)
        {
            // Same guard as the start overload.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                // The name is built the same way as in the start overload.
                CalculatePackageDependenciesStop(
                    distributionEnvoy.MakeDebugAbsoluteQualifiedName());
            }
        }

        #endregion

        /// <summary>
        /// Boilerplate to export the event source in the format OSL wants
        /// </summary>
        [Export(typeof(IEventSourceProvider))]
        [PartMetadata("RootContainer", "")]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public class DistributionsEventSourceProvider : IEventSourceProvider
        {
            /// <see cref="IEventSourceProvider.EventSourceName"/>
            public string EventSourceName => DistributionsEventSource.EventSourceName;
        }
    }
}
