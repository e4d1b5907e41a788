namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// How the user decided to handle the validation issue.
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssueResponse
    {
        /// <summary>
        /// The ultimate behavior is to cancel the creation of the sub VI.
        /// </summary>
        CancelCreatingSubVI,

        /// <summary>
        /// The issue you're handling is not a deal breaker and you want meant to continue with
        /// this operation.   You may only take one continue action an issue.  If you want the
        /// issue resolved - you can cancel the operation and then go take actions to resolve the issue.
        /// </summary>
        ContinueCreatingSubVI,

        /// <summary>
        /// The issue you're handling is not a deal breaker and you want meant to continue with
        /// this operation.   You may only take one continue action an issue.
        /// You perform updating of the sub VI and invoking of the method call yourself.
        /// </summary>
        ContinueUpdatingSubVI,

        /// <summary>
        /// This is not a typical action and results in you receiving an opened sub VI with an
        /// "unlinked" method call.  Method calls are unlinked if they are not attached to code
        /// that is resolving to the sub VI.
        /// </summary>
        CreateSubVIButDoNotReplaceOriginalCode,

        /// <summary>
        /// Cancel the operation but keep the sub VI that was created.
        /// </summary>
        CancelButKeepSubVI,
    }
}
