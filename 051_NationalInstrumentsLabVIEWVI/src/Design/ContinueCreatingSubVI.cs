namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// A callback that is invoked when a there is "no problem found" or when a validation issue is handled by a
    /// Type <see cref="CreateSubVIFromSelectionValidationIssueResponse" />.
    /// </summary>
    /// <param name="howHandled">How the validation issue was handled by someone in response
    /// to that issue being raised when checking for issues creating a sub VI from selection.
    /// This callback must be invoked with this parameter equal to CancelCreatingSubVI if the
    /// user selection is unacceptable and the Sub VI should not be created.  For informational
    /// type issues you should invoke the callback with ContinueCreatingSubVI to indicate you
    /// acknowledge the warning and want to proceed.  For issues like the creation of a cycle,
    /// you may invoke with ContinueCreatingSubVI if you want to allow a cycle to be created.
    /// Or you may return ContinueUpdatingSubVI if you want to ignore this advice (if for example
    /// you can deal with the issue during the update process)
    /// NOTE: that you may only take one of the Continue actions for an issue - it is misleading and confusing
    /// to use multiple continue options.</param>
    public delegate void ContinueCreatingSubVI(CreateSubVIFromSelectionValidationIssueResponse howHandled);
}
