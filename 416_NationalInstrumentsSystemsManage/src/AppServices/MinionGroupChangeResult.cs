namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// Groups changed results.
    /// </summary>
    public class MinionGroupChangeResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether there is an invalid group id or not.
        /// </summary>
        public bool InvalidGroupId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether there is an invalid minion id or not.
        /// </summary>
        public bool InvalidMinionId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the group couldn't be found or not.
        /// </summary>
        public bool GroupNotFound { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the minion couldn't be found or not.
        /// </summary>
        public bool MinionNotFound { get; set; }
    }
}
