namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Status types.
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// No status defined.
        /// </summary>
        None,
        /// <summary>
        /// Error status.
        /// </summary>
        Error,
        /// <summary>
        /// Warning status.
        /// </summary>
        Warning,
        /// <summary>
        /// Notification status.
        /// </summary>
        Notification,
        /// <summary>
        /// Success status.
        /// </summary>
        Success,
        /// <summary>
        /// Progress status.
        /// </summary>
        Wait
    }
}
