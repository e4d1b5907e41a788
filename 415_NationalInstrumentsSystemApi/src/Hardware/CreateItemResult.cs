using System;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// The results for a create item operation call
    /// </summary>
    public class CreateItemResult : HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="CreateItemResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        /// <param name="itemId">Identifier for the top level item that has been created</param>
        public CreateItemResult(int returnCode, string detailedResults, Guid itemId)
            : base(returnCode, detailedResults)
        {
            // The identifier is stored as given; a Guid.Empty value is accepted and not treated as
            // a failure here, so callers must read the return code to judge success.
            ItemId = itemId;
        }

        /// <summary>
        /// Identifier for the top level item that has been created
        /// </summary>
        public Guid ItemId { get; private set; }
    }
}
