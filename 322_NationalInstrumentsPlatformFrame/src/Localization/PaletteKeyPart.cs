namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// An indicator for which part of a palette entry is being described by a given <see cref="LocalizedStringsDictionary"/> key.
    /// </summary>
    public enum PaletteKeyPart
    {
        /// <summary>
        /// The key is not a palette entry or is an empty string.
        /// Because localization tool does not mangle any keys (to preserve manually added strings), 
        /// this is used for both palette keys with incomplete information for checked checked,
        /// as well as for completely unrelated dictionary keys.
        /// </summary>
        None,
        /// <summary>
        /// This string is used for the Display portion of a palette entry.
        /// </summary>
        DisplayName,
        /// <summary>
        /// This string is used for the shortname portion of a palette entry.
        /// </summary>
        ShortName,
        /// <summary>
        /// This string is used for the tooltip portion of a palette entry.
        /// </summary>
        ToolTip,
        /// <summary>
        /// This string is used for the synonyms portion of a palette entry.
        /// </summary>
        Synonym,
    }
}
