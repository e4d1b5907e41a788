namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// What the user might want to do when there are validation issues
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssueResponse
    {
        /// <summary>
        /// The user wants to cancel creation
        /// </summary>
        CancelCreatingSubVI,

        /// <summary>
        /// The user wants to continue creation
        /// </summary>
        ContinueCreatingSubVI,

        /// <summary>
        /// The user wants to create a subVI but not replace original code with method calls.
        /// </summary>
        CreateSubVIButDoNotReplaceOriginalCode
    }
}
