namespace NationalInstruments.Shell
{
    /// <summary>
    /// Denotes the type of status.
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// Not a valid status but the base value.
        /// </summary>
        None,

        /// <summary>
        /// A status that an error has occurred.
        /// </summary>
        Error,

        /// <summary>
        /// A status that a warning has occurred.
        /// </summary>
        Warning,

        /// <summary>
        /// A status that a notification should be reported to the user.
        /// </summary>
        Notification,

        /// <summary>
        /// A status that a task was successful.
        /// </summary>
        Success,

        /// <summary>
        /// A status for when a task is currently under way and may take longer than normal.
        /// </summary>
        Wait,
    }
}
