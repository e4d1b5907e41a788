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
        AlwaysEnabled,
        /// <summary>
        /// The global CEIP opt-in decides (191's NativeUsageDataLogging).
        /// </summary>
        Ceip,
        /// <summary>
        /// CEIP for the client is turned on by force (191's NativeUsageDataLogging, prerelease builds).
        /// </summary>
        ForceEnabledCeipForClient,
        /// <summary>
        /// Logging started by the application's own logger (191's UsageDataLoggingInitializer, CeipPreferences).
        /// </summary>
        Custom,
        /// <summary>
        /// The global opt-in of the delivery channel (191's CeipPreferences).
        /// </summary>
        Global,
        /// <summary>
        /// The usage is logged as aggregated counts (212's compare application).
        /// </summary>
        AggregateUsage,
        /// <summary>
        /// Telemetry logging (246's application family's default mechanism).
        /// </summary>
        Telemetry
    }
}
