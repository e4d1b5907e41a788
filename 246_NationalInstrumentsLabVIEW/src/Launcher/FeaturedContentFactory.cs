/*
 * Builds the launcher's featured-content entries from an XML resource embedded in this assembly.
 * The constructor subscribes to the shared market segment preference, so changing the segment
 * raises FeaturedContentChanged and listeners can ask for entries again.
 * CreateFeaturedContentEntriesAsync loads the resource, then picks a stream name from the stored
 * segment and the license status, and returns that stream's entries. Every path completes
 * synchronously through Task.FromResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application.Launcher;
using NationalInstruments.Licensing;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Composition;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Factory which creates new FeaturedContentEntries based on the current featured content XML file.
    /// </summary>
    internal class FeaturedContentFactory : IFeaturedContentFactory
    {
        /// <summary>
        /// Built once per process and shared by every factory instance; it points at the XML
        /// embedded next to this type.
        /// </summary>
        private static readonly Uri _featuredContentResourceIdentifier = ResourceHelpers.MakeResourceUri(typeof(FeaturedContentFactory), "Resources/FeaturedContent.xml");

        public FeaturedContentFactory(ICompositionHost host)
        {
            // The preference is an optional export and may be null, in which case no change
            // notification is ever raised.
            var marketSegmentPreference = MarketSegmentPreference.GetFrom(host);
            if (marketSegmentPreference != null)
            {
                // The preference raises its event with a null sender, so the sender and args are
                // ignored and this factory is passed on as the sender instead.
                marketSegmentPreference.MarketSegmentChanged += (sender, args) => FeaturedContentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Task<IEnumerable<FeaturedContentEntry>> CreateFeaturedContentEntriesAsync(ICompositionHost host)
        {
            var executingAssembly = typeof(FeaturedContentFactory).Assembly;
            FeaturedContentResourceLoader resourceLoader;
            try
            {
                // Only exceptions that pass ShouldExceptionBeCaught are handled here; others
                // propagate to the caller.
                resourceLoader = FeaturedContentResourceLoader.CreateFromAssemblyResource(_featuredContentResourceIdentifier, executingAssembly);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                Log.ReportErrorInternal(
                    0,
                    e,
                    LocalizationHelpers.NotLocalized("Failed to load featured content XML stream."));
                // An XML load failure gives an empty list of entries rather than a faulted task.
                return Task.FromResult(Enumerable.Empty<FeaturedContentEntry>());
            }
            var marketSegmentPreference = MarketSegmentPreference.GetFrom(host);
            // An absent preference is treated the same as an unset one, and both give Unspecified.
            var marketSegment = marketSegmentPreference?.MarketSegment ?? MarketSegmentOption.Unspecified;
            var stream = GenerateStreamName(host, marketSegment);

            return Task.FromResult(resourceLoader.GetFeaturedContentEntries(stream));
        }

        public event EventHandler FeaturedContentChanged;

        /// <summary>
        /// Maps a segment to a stream name: Unspecified gives its enum name, a set segment in
        /// evaluation mode gives "&lt;segment&gt;_Eval" (Measure gives "Measure_Eval"), and a set
        /// segment under any other license status gives "Licensed" for every segment.
        /// </summary>
        private static string GenerateStreamName(ICompositionHost host, MarketSegmentOption segment)
        {
            // The license check is skipped for Unspecified, so the feature set is queried only
            // once a segment has been chosen.
            if (segment == MarketSegmentOption.Unspecified)
            {
                return segment.ToString();
            }

            return IsProductInEvaluationMode(host)
                ? $"{segment}" + LocalizationHelpers.NotLocalized("_Eval")
                : LocalizationHelpers.NotLocalized("Licensed");
        }

        private static bool IsProductInEvaluationMode(ICompositionHost host)
        {
            var featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();

            // Only the Evaluation status counts here; any other status selects the licensed
            // stream.
            return featureSet.CheckApplicationLicenseStatus() == LicenseStatus.Evaluation;
        }
    }
}
