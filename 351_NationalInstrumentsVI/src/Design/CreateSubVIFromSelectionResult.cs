namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Returned upon completion of a create SubVI Wizard
    /// To be at the least used for logging
    /// </summary>
    public enum CreateSubVIFromSelectionResult
    {
        /// <summary>
        /// SubVI Created successfully
        /// </summary>
        Success,
        /// <summary>
        /// SubVI Created but selected nodes were not replaced with a method call to new subvi
        /// </summary>
        SuccessButCodeNotReplacedWithMethodCall,
        /// <summary>
        /// SubVI not created because the user clicked Cancel
        /// </summary>
        OperationCanceledByUser,
        /// <summary>
        /// SubVI notcreated because the selection contained no valid nodes
        /// </summary>
        EmptySelectionError,
        /// <summary>
        /// SubVI not created because the common diagram could not be found
        /// </summary>
        CommonDiagramNotFoundError
    }
}
