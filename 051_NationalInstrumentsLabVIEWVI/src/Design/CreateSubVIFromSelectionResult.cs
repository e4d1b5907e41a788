namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Result of the CreateSubVIFromSelection operation.
    /// </summary>
    public enum CreateSubVIFromSelectionResult
    {
        /// <summary>
        /// Operation succeeded an a new Sub VI was created and method call was a replacement for
        /// the code.
        /// </summary>
        Success,

        /// <summary>
        /// The operation was performed but the code was not replaced by a method call - the
        /// method call is still available for use however.
        /// </summary>
        SuccessButCodeNotReplacedWithMethodCall,

        /// <summary>
        /// The operation was canceled either because validation determine the operation to be
        /// invalid or the user canceled the operation.
        /// </summary>
        OperationCanceledByUser,

        /// <summary>
        /// Operation was canceled because the current selection is invalid because its empty.
        /// </summary>
        EmptySelectionError,

        /// <summary>
        /// Operation was canceled because no common diagram was found for the selection.
        /// </summary>
        CommonDiagramNotFoundError,
    }
}
