namespace NationalInstruments.DAQmx.Api.Internal
{
    using Logging;

    /// <summary>
    /// Null logger. Goes to the void.
    /// </summary>
    internal sealed class NullLogger : ILogger
    {
        #region Public methods

        /// <summary>
        /// Commits a log message.
        /// </summary>
        /// <param name="code">
        /// The code.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        public void Warn(int code, string message)
        {
        }

        #endregion
    }
}
