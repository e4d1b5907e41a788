namespace NationalInstruments.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Interface for focus dependent taggers
    /// </summary>
    internal interface IFocusDependedTagger
    {
        /// <summary>
        /// Is the TextView is focused?
        /// </summary>
        bool ViewHasFocus { get; }

        /// <summary>
        /// Reset the tagger, e.g. restart the service.
        /// </summary>
        void ResetTagger();
    }
}
