namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the results for a reset item operation call.
    /// </summary>
    public class ResetDeleteItemResult : HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="ResetDeleteItemResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        /// <param name="dependentItemsDeleted">
        /// indicates whether deletion of dependent items was attempted. 
        /// <see langword="true" /> if dependent items were deleted along with the passed in item, 
        /// otherwise <see langword="false" />.
        /// </param>
        public ResetDeleteItemResult(int returnCode, string detailedResults, bool dependentItemsDeleted)
            : base(returnCode, detailedResults)
        {
            // The flag is stored as passed, and the same result type serves both reset and delete
            // calls, so callers cannot tell from this object alone which operation produced it.
            DependentItemsDeleted = dependentItemsDeleted;
        }

        /// <summary>
        /// indicates whether deletion of dependent items was attempted. 
        /// <see langword="true" /> if dependent items were deleted along with the passed in item, 
        /// otherwise <see langword="false" />.
        /// </summary>
        public bool DependentItemsDeleted { get; private set; }
    }
}
