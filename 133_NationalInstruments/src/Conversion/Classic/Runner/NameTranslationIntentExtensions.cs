using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Extension methods for <see cref="NameTranslationIntent"/>.
    /// </summary>
    public static class NameTranslationIntentExtensions
    {
        /// <summary>
        /// Whether the specified intent constitutes a mapping disposition.
        /// </summary>
        /// <param name="disposition">The relevant translation intent.</param>
        /// <returns><see langword="true"/> if the translation represents a mapping; otherwise, <see langword="false"/>.</returns>
        public static bool IsMapped(this NameTranslationIntent disposition)
        {
            // Only the two mapped intents count; Ambiguous and Convertible do not.
            return disposition == NameTranslationIntent.MappedGlobally || disposition == NameTranslationIntent.MappedInAddon;
        }

        /// <summary>
        /// Determines the appropriate <see cref="NameTranslationIntent"/> for the information in the pseudopath.
        /// </summary>
        /// <param name="host">The conversion composition host.</param>
        /// <param name="pseudopath">The relevant pseudopath.</param>
        /// <param name="versionNumber">The relevant version number.</param>
        /// <returns>The translation intent for the relevant information.</returns>
        public static NameTranslationIntent GetPseudopathTranslationIntent(this ICompositionHost host, LVPath pseudopath, int versionNumber)
        {
            if (pseudopath.IsInvalidOrEmpty())
            {
                return NameTranslationIntent.None;
            }

            // When built-in files are being converted, every valid pseudopath is Convertible.
            if (!host.GetSharedExportedValue<ConvertSettings>().ConvertBuiltInFiles)
            {
                // Mappings of system names only apply when built-in files are not being converted.
                var mappedPseudopaths = host.GetSharedExportedValue<PackageMappingManager>().FindFilePathMappings(pseudopath);
                // Add-on mappings are checked first, so they take precedence over global mappings.
                if (mappedPseudopaths.Any())
                {
                    return NameTranslationIntent.MappedInAddon;
                }

                if (host.GetSharedExportedValue<MappingManager>().TryFindGlobalFileMapping(pseudopath, QualifiedName.Empty, versionNumber, out _))
                {
                    return NameTranslationIntent.MappedGlobally;
                }

                // A file that should be skipped and has no mapping gets None rather than
                // Convertible.
                if (ClassicConversionHelpers.IsLabVIEWFileToSkip(pseudopath, host))
                {
                    // No mapping found for IsLabVIEWFileToSkip pseudopath.
                    return NameTranslationIntent.None;
                }
            }

            return NameTranslationIntent.Convertible;
        }

        /// <summary>
        /// Determines the appropriate <see cref="NameTranslationIntent"/> for the information in the qualified name.
        /// </summary>
        /// <param name="host">The conversion composition host.</param>
        /// <param name="qualifiedNameMap">The per-project qualified name map.</param>
        /// <param name="qualifiedName">The relevant qualified name</param>
        /// <param name="versionNumber">The relevant version number.</param>
        /// <returns>The translation intent for the relevant information.</returns>
        public static NameTranslationIntent GetQualifiedNameTranslationIntent(this ICompositionHost host, QualifiedNameMap qualifiedNameMap, QualifiedName qualifiedName, int versionNumber)
        {
            var resolution = qualifiedNameMap.TryGetQualifiedNamePseudopath(qualifiedName, out var pseudopath);

            // A name that resolves to a pseudopath is classified by that path, not by the name.
            if (resolution == QualifiedNameResolutionResult.Resolved)
            {
                return host.GetPseudopathTranslationIntent(pseudopath, versionNumber);
            }

            if (resolution == QualifiedNameResolutionResult.Ambiguous)
            {
                return NameTranslationIntent.Ambiguous;
            }

            // Names that cannot be resolved fall back to name-only classification.
            return host.GetQualifiedNameTranslationIntent(qualifiedName, versionNumber);
        }

        /// <summary>
        /// Determines the appropriate <see cref="NameTranslationIntent"/> for the information in the qualified name.
        /// </summary>
        /// <param name="host">The conversion composition host.</param>
        /// <param name="qualifiedName">The relevant qualified name</param>
        /// <param name="versionNumber">The relevant version number.</param>
        /// <returns>The translation intent for the relevant information.</returns>
        public static NameTranslationIntent GetQualifiedNameTranslationIntent(this ICompositionHost host, QualifiedName qualifiedName, int versionNumber)
        {
            // As with pseudopaths, add-on mappings take precedence over global ones.
            if (host.GetSharedExportedValue<PackageMappingManager>().FindQualifiedNameMappings(qualifiedName).Any())
            {
                return NameTranslationIntent.MappedInAddon;
            }

            var manager = host.GetSharedExportedValue<MappingManager>();
            var mapped = manager.TryFindGlobalFileMapping(null, qualifiedName, versionNumber, out _);
            var sourceDefined = manager.FindGlobalTypeSources(qualifiedName).Any();

            // A name that is both globally mapped and defined by a global type source is
            // Ambiguous.
            if (mapped && sourceDefined)
            {
                return NameTranslationIntent.Ambiguous;
            }

            // Exactly one of the two counts as a global mapping; neither means Convertible.
            if (mapped ^ sourceDefined)
            {
                return NameTranslationIntent.MappedGlobally;
            }

            return NameTranslationIntent.Convertible;
        }
    }
}
