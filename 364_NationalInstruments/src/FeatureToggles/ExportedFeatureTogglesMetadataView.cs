/*
 * Wraps a MEF metadata dictionary and turns each raw metadata value into a typed read-only list.
 * Each list property names a private setter through MetadataSetter, and that setter receives the
 * raw value. Every setter treats a null value as an empty sequence and copies the items into a new
 * List. Readiness values arrive as ints and are mapped through
 * ExposeFeatureToggleAttribute.ToCodeReadiness, which turns -1 into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// The exported view of the feature toggle MEF metadata attributes
    /// </summary>
    public sealed class ExportedFeatureTogglesMetadataView : MetadataViewBase, IExportedFeatureTogglesMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedFeatureTogglesMetadataView"/> class.
        /// </summary>
        public ExportedFeatureTogglesMetadataView(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetFeatureCategory))]
        public IReadOnlyList<string> FeatureCategory { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetFeatureName))]
        public IReadOnlyList<string> FeatureName { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetFeatureTogglePreferenceName))]
        public IReadOnlyList<string> FeatureTogglePreferenceName { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetLearnMoreLink))]
        public IReadOnlyList<Uri> LearnMoreLink { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetEnabledAtReadiness))]
        public IReadOnlyList<CodeReadiness?> EnabledAtReadiness { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetUserVisibleAtReadiness))]
        public IReadOnlyList<CodeReadiness> UserVisibleAtReadiness { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetRequiredFeatureToggles))]
        public IReadOnlyList<IEnumerable<string>> RequiredFeatureToggles { get; private set; }

        /// <inheritdoc />
        public double Weight { get; private set; }

        private void SetFeatureCategory(object value)
        {
            // The cast throws InvalidCastException if the raw value is not a sequence of strings.
            FeatureCategory = ((IEnumerable<string>)value ?? Enumerable.Empty<string>()).ToList();
        }

        private void SetFeatureName(object value)
        {
            FeatureName = ((IEnumerable<string>)value ?? Enumerable.Empty<string>()).ToList();
        }

        private void SetFeatureTogglePreferenceName(object value)
        {
            FeatureTogglePreferenceName = ((IEnumerable<string>)value ?? Enumerable.Empty<string>()).ToList();
        }

        private void SetLearnMoreLink(object value)
        {
            // Null or empty strings become null entries instead of being dropped, so the output
            // keeps one entry per input string.
            LearnMoreLink = ((IEnumerable<string>)value ?? Enumerable.Empty<string>()).Select(s =>
            {
                if (!string.IsNullOrEmpty(s))
                {
                    // A non-empty string that is not an absolute URI makes the Uri constructor
                    // throw UriFormatException.
                    return new Uri(s);
                }
                return null;
            }).ToList();
        }

        private void SetEnabledAtReadiness(object value)
        {
            // A -1 becomes null, meaning no default-enabled readiness; for example [2, -1] yields
            // [(CodeReadiness)2, null].
            EnabledAtReadiness = ((IEnumerable<int>)value ?? Enumerable.Empty<int>())
                .Select(i => ExposeFeatureToggleAttribute.ToCodeReadiness(i))
                .ToList();
        }

        private void SetUserVisibleAtReadiness(object value)
        {
            // Reading .Value throws InvalidOperationException if the input holds -1, so every
            // user-visible readiness must be a real readiness value.
            UserVisibleAtReadiness = ((IEnumerable<int>)value ?? Enumerable.Empty<int>())
                .Select(i => ExposeFeatureToggleAttribute.ToCodeReadiness(i).Value)
                .ToList();
        }

        private void SetRequiredFeatureToggles(object value)
        {
            // The raw value is expected to be a sequence whose items are themselves string
            // sequences.
            RequiredFeatureToggles = ((IEnumerable <IEnumerable<string>>)value ?? Enumerable.Empty<IEnumerable<string>>()).ToList();
        }
    }
}
