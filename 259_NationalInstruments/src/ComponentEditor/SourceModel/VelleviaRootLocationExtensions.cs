using System;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods and supporting members of the <see cref="VelleviaRootLocation"/> type.
    /// </summary>
    public static class VelleviaRootLocationExtensions
    {
        /// <summary>
        /// Gets the pseudo path string that represents the given <paramref name="rootLocation"/>.
        /// </summary>
        public static string GetPseudoPathString(this VelleviaRootLocation rootLocation)
        {
            // Each value passed in must carry VelleviaPseudoPathAttribute with a non-empty path. A
            // value without one, including an undefined cast integer, throws
            // ArgumentOutOfRangeException.
            var pseudoPath = rootLocation.GetAttribute<VelleviaPseudoPathAttribute>()?.PseudoPath;
            if (string.IsNullOrEmpty(pseudoPath))
            {
                var errorMessage = FormattableString.Invariant(
                     $"Location value {rootLocation} is invalid or missing pseudo path attribute");
                throw new ArgumentOutOfRangeException(nameof(rootLocation), errorMessage);
            }

            return pseudoPath;
        }

        /// <summary>
        /// Gets the localized string for the given <paramref name="location"/>
        /// </summary>
        public static string VelleviaRootLocationToLocalizedString(this VelleviaRootLocation location)
        {
            // The localized text is looked up using this prefix for the root location strings.
            return LocalizationHelpers.GetLocalizedString(typeof(Resources.LocalizedStrings), "DistributionDocument_RootLocation_" + Enum.GetName(typeof(VelleviaRootLocation), location));
        }
    }
}
