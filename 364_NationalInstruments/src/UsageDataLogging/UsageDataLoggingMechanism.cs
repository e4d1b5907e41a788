namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Defines how the logging is supposed to take place for data logging.
    /// </summary>
    public enum UsageDataLoggingMechanism
    {
        /// <summary>
        /// Always disables logging
        /// </summary>
        AlwaysDisabled,
        /// <summary>
        /// The default for Customer Experience Management.
        /// </summary>
        UserOptInStandardMethod,
        /// <summary>
        /// Forces Logging to always be enabled w/o user consent.
        /// </summary>
        /// <remarks>
        /// This can only be used with one product.
        /// </remarks>
        AlwaysUserOptIn,
        /// <summary>
        /// Per product implementation seen by Customer Experience Management
        /// </summary>
        UserOptInPerProduct,
        /// <summary>
        /// Always enabled.
        /// </summary>
        AlwaysEnabled
    }
}
