using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// RuntimeSerialization FeatureToggle class
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle
        (
        CoreCategory,
        ContentIdAsGuidDescription,
        ContentIdAsGuid,
        CodeReadiness.Explore
        )]
    public class RuntimeSerializationFeatureToggles : FeatureTogglesProvider<RuntimeSerializationFeatureToggles>
    {
        /// <summary>
        /// The prefix is joined at compile time into the public ContentIdAsGuid key, so changing it
        /// changes the toggle name that callers and stored settings look up.
        /// </summary>
        private const string FeaturePrefix = "RuntimeSerialization.FeatureToggle.";
        private const string CoreCategory = "Core";
        private const string ContentIdAsGuidDescription = "Use GUID ContentIds";
        
        /// <summary>
        /// The ContentIds are guaranteed to be shipping GUIDs
        /// </summary>
        public const string ContentIdAsGuid = FeaturePrefix + "ContentIdAsGuid";
        
        /// <summary>
        /// The cache is created once when the class is first used; IsContentIdAsGuidEnabled reads
        /// from it instead of building a new lookup on each check.
        /// </summary>
        private static readonly FeatureToggleValueCache _contentIdAsGuidValueCache =
            CreateFeatureToggleValueCache(ContentIdAsGuid); 
        /// <summary>
        /// Returns whether the ContentIdAsGuid FeatureToggle is enabled or not
        /// </summary>
        public static bool IsContentIdAsGuidEnabled => _contentIdAsGuidValueCache.IsEnabled;
    }
}
