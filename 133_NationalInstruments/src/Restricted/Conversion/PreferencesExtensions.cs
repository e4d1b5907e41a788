using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion
{
    /// <summary>
    /// Written new: the preference calls the tool's settings make on 364's preferences (its store saves every set at
    /// once, and opens its storage on first use).
    /// </summary>
    internal static class PreferencesExtensions
    {
        /// <summary>Saves the preferences: each set is already saved when it is made, so nothing is left to write.</summary>
        public static void Save(this IPreferencesManager preferences)
        {
        }

        extension(PreferencesHelper)
        {
            /// <summary>The preferences of the application; the storage opens on its first use.</summary>
            public static IPreferencesManager Initialize(string applicationName) => PreferencesHelper.Instance;
        }
    }
}
