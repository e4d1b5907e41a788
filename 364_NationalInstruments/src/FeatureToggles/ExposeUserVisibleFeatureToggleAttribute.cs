using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Marks a class as exposing a preference to allow a feature to be toggled from the user visible
    /// feature toggle provider
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MetadataAttribute]
    public sealed class ExposeUserVisibleFeatureToggleAttribute : ExposeFeatureToggleAttribute
    {
        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="resourceAssemblyType">A type in the assembly containing resource names for category name and description.
        /// Assmebly containing this type should contain strings for category name (resource key ending with _Category) and description (ending with _Description)
        /// with an identical preference name in the format FeatureToggle_&lt;preferenceName&gt;_[Category|Description].</param>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="userVisibleAtReadiness">The readiness this feature toggle is visible to the user at</param>
        public ExposeUserVisibleFeatureToggleAttribute(Type resourceAssemblyType, string preferenceName, CodeReadiness userVisibleAtReadiness) :
            base((CodeReadiness?)null, userVisibleAtReadiness, GetLocalizedCategory(resourceAssemblyType, preferenceName), GetLocalizedDescription(resourceAssemblyType, preferenceName), preferenceName)
        { }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="resourceAssemblyType">A type in the assembly containing resource names for category name and description.
        /// Assmebly containing this type should contain strings for category name (resource key ending with _Category) and description (ending with _Description)
        /// with an identical preference name in the format FeatureToggle_&lt;preferenceName&gt;_[Category|Description].</param>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="userVisibleAtReadiness">The readiness this feature toggle is visible to the user at</param>
        /// <param name="learnMoreLink">Url of additional information to be featured in the learn more button of the feature toggle, if anything</param>
        public ExposeUserVisibleFeatureToggleAttribute(Type resourceAssemblyType, string preferenceName, CodeReadiness userVisibleAtReadiness, string learnMoreLink) :
            base(null, userVisibleAtReadiness, GetLocalizedCategory(resourceAssemblyType, preferenceName), GetLocalizedDescription(resourceAssemblyType, preferenceName), preferenceName, learnMoreLink, Array.Empty<string>())
        { }

        /// <summary>
        /// Constructs the feature toggle export attribute
        /// </summary>
        /// <param name="resourceAssemblyType">A type in the assembly containing resource names for category name and description.
        /// Assmebly containing this type should contain strings for category name (resource key ending with _Category) and description (ending with _Description)
        /// with an identical preference name in the format FeatureToggle_&lt;preferenceName&gt;_[Category|Description].</param>
        /// <param name="preferenceName">The preference name</param>
        /// <param name="userVisibleAtReadiness">The readiness this feature toggle is visible to the user at</param>
        /// <param name="enabledAtReadiness">The readiness this feature is enabled at without the user toggling it</param>
        public ExposeUserVisibleFeatureToggleAttribute(Type resourceAssemblyType, string preferenceName, CodeReadiness userVisibleAtReadiness, CodeReadiness enabledAtReadiness) :
            base(enabledAtReadiness, userVisibleAtReadiness, GetLocalizedCategory(resourceAssemblyType, preferenceName), GetLocalizedDescription(resourceAssemblyType, preferenceName), preferenceName)
        { }

        /// <summary>
        /// These run while the attribute is being built, so a missing resource yields the
        /// MissingStringResource fallback rather than failing the attribute.
        /// </summary>
        private static string GetLocalizedCategory(Type resourceAssemblyType, string preferenceName)
        {
            return GetLocalizedString(resourceAssemblyType, preferenceName, "Category");
        }

        private static string GetLocalizedDescription(Type resourceAssemblyType, string preferenceName)
        {
            return GetLocalizedString(resourceAssemblyType, preferenceName, "Description");
        }

        /// <summary>
        /// Only the last dotted segment is used. For example, "Plugin.MyFeature" with the key
        /// "Category" looks up "FeatureToggle_MyFeature_Category". A null preferenceName would
        /// throw at Split.
        /// </summary>
        private static string GetLocalizedString(Type resourceAssemblyType, string preferenceName, string key)
        {
            var normalizedPreferenceName = preferenceName.Split('.').Last();
            var category = $"FeatureToggle_{normalizedPreferenceName}_{key}";
            return LocalizationHelpers.GetLocalizedString(resourceAssemblyType, category, PublicResources.MissingStringResource, true, false);
        }
    }
}
