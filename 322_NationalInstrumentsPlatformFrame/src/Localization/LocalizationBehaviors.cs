using System;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// The various bit-flag options for the localization tool's behavior.
    /// The actual behaviors are defined in the LocalizationToolViewModel.
    /// </summary>
    [Flags]
    public enum LocalizationBehaviors
    {
        /// <summary>
        /// Don't perform any of the optional behaviors.
        /// </summary>
        None = 0,
        /// <summary>
        /// Save the source file when the tool completes.
        /// </summary>
        SaveOnComplete = 1 << 0,
        /// <summary>
        /// Close the document after the tool completes.
        /// </summary>
        CloseDocumentManagerOnComplete = 1 << 1,
        /// <summary>
        /// Delete the supplemental dictionaries after the tool completes.
        /// </summary>
        DeleteSourceDictionariesOnComplete = 1 << 2,
        /// <summary>
        ///  Do all of the above.
        /// </summary>
        All = SaveOnComplete | CloseDocumentManagerOnComplete | DeleteSourceDictionariesOnComplete
    }
}
