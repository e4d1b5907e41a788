using System.Collections.Generic;
using System.Net.Sockets;
using NationalInstruments.Core;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Logs usage data about the operations of the web server.
    /// </summary>
    internal static class WebServerUsageEvent
    {
        private const string CeipKey = "NG_WEB_SERVER";
        /// <summary>
        /// Passed unchanged as the usage identifier for this key.
        /// </summary>
        private const string CeipUniqueId = "]NaTI]TY`TY";
        private const string Operation = "Operation";
        private const string AttemptNumber = "AttemptNumber";
        private const string SocketErrorCode = "SocketErrorCode";
        private const string ErrorCode = "ErrorCode";
        private const string Message = "Message";

        /// <summary>
        /// Logs a failed attempt to find an available port.
        /// </summary>
        /// <param name="attemptNumber">The number of the failed attempt.</param>
        /// <param name="exception">The socket exception that caused the failure.</param>
        public static void LogFailureGettingAvailablePort(int attemptNumber, SocketException exception)
        {
            // One record per failed attempt; the attempt number tells retries apart.
            var usageData = new Dictionary<string, object>
            {
                [Operation] = "GetAvailablePort",
                [AttemptNumber] = attemptNumber,
                [SocketErrorCode] = exception.SocketErrorCode.ToString(),
                [ErrorCode] = exception.ErrorCode,
                [Message] = exception.Message
            };
            // Logged under one key for all web server operations; Operation tells them apart.
            CoreEventSource.Log.LogUsage(CeipKey, usageData, CeipUniqueId);
        }
    }
}
