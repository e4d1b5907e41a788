using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Interface for HTTP logging.
    /// </summary>
    internal interface IHttpLogger
    {
        /// <summary>
        /// Logs an error message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        void LogError(string message);

        /// <summary>
        /// Logs a formatted error message.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Arguments to the message.</param>
        void LogError(string format, params object[] args);

        /// <summary>
        /// Logs an HTTP request.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Arguments to the message.</param>
        void LogRequest(string format, params object[] args);

        /// <summary>
        /// Logs an HTTP response.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Arguments to the message.</param>
        void LogResponse(string format, params object[] args);

        /// <summary>
        /// Logs an exception message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="ex">Exception to log.</param>
        void LogResponseException(string message, Exception ex);

        /// <summary>
        /// Logs a status message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        void LogStatus(string message);

        /// <summary>
        /// Logs a formatted verbose message.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Arguments to the message.</param>
        void LogVerbose(string format, params object[] args);
    }
}
