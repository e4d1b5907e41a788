namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// A simple callback for <see cref="CommandLineProcessedStartupTask"/> to notify when the command line options have been processed.
    /// </summary>
    public interface ICommandLineProcessedCallback
    {
        /// <summary>
        /// Notification for when the command line options have been processed.
        /// </summary>
        void OnCompleted();
    }
}
