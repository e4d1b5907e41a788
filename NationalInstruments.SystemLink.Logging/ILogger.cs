namespace NationalInstruments.SystemLink.Logging
{
    /// <summary>
    /// The service's logger: messages by level, timing metrics, and metadata that is written
    /// with every later message of the same request.
    /// </summary>
    public interface ILogger
    {
        void LogDebug(string message);

        /// <summary>
        /// With an exception, its details follow the message.
        /// </summary>
        void LogInfo(string message, System.Exception exception = null);

        void LogWarning(string message);

        void LogError(string message, System.Exception exception = null);

        void LogCritical(string message);

        void LogMetric(string name, long elapsedMilliseconds, object dimensions);

        void AddMetadata(string key, string value);
    }

    /// <summary>
    /// Levels in rising order; a logger writes its own level and those above it.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical,
        None
    }
}
