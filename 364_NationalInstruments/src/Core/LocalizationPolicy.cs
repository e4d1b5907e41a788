namespace NationalInstruments.Core
{
    // Written new: declared nowhere in the tree; the values are the ones its callers name (133's
    // GetLocalizationStatus reads a file's "Localized" tag into it).
    /// <summary>
    /// Whether a file's strings are to be localized.
    /// </summary>
    public enum LocalizationPolicy
    {
        /// <summary>
        /// No policy was set.
        /// </summary>
        Default,

        /// <summary>
        /// The file's strings are localized.
        /// </summary>
        Localize,

        /// <summary>
        /// The file's strings are not localized.
        /// </summary>
        DoNotLocalize,

        /// <summary>
        /// The file's strings are neutral (a plain value named by 133's DataDisplay).
        /// </summary>
        Neutral,

        /// <summary>
        /// The file's strings were localized already: it is no source to localize again (322's localization menu sets it).
        /// </summary>
        PreventLocalize
    }
}
