namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Logging systems may support different levels of detail for filtering out undesired logging.
    /// </summary>
    public enum UsageDetail
    {
        /// <summary>
        /// Just the essentials to determine the supported platform, support availability (all names, versions and GUIDs).
        /// </summary>
        SessionInfo,
        /// <summary>
        /// Adds the informtion on the platform features being used, such as the use of different APIs and tools.
        /// </summary>
        FeatureUsage,
        /// <summary>
        /// This includes the user interface actions but excludes computed data.
        /// </summary>
        UIActions,
        /// <summary>
        /// Complete logging for all Upload, Download, and calculated data. Will include usage information from all tools and APIs with the highest level of detail.
        /// </summary>
        TransactionInfo
    }
}
