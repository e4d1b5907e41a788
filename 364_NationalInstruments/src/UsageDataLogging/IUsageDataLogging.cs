using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Expose the interface for Usage Data Logging.
    /// This is the main interface that should be used for UDL.
    /// </summary>
    public interface IUsageDataLogging
    {
        /// <summary>
        /// Gets a value indicating whether the Usage data logging
        /// is installed on this machine.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is installed; otherwise, <c>false</c>.
        /// </value>
        bool IsInstalled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get; }

        /// <summary>
        /// Starts the usage data logging.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="config">The data logging configuration.</param>
        void StartDataLogging(string clientId, string config);
        
        /// <summary>
        /// Called to log UDL messages.
        /// </summary>
        /// <param name="uniqueIdentifier">The unique identifier.</param>
        /// <param name="parameters">The message parameters.</param>
        void LogMessage(string uniqueIdentifier, Dictionary<string, object> parameters);
        
        /// <summary>
        /// Stops the usage data logging.
        /// </summary>
        void StopDataLogging();

        /// <summary>
        /// Launches the settings window.
        /// </summary>
        void LaunchSettingsWindow();

        /// <summary>
        /// Setups the core logger.
        /// </summary>
        /// <param name="log">The log.</param>
        void SetupCoreLogger(CoreEventLog log);

        /// <summary>
        /// Counts the usage.
        /// </summary>
        /// <param name="counterName">Name of the counter.</param>
        void CountUsage(string counterName);

        /// <summary>
        /// Used by web service clients.
        /// 
        /// Serves the same purpose as CountUsage for ICS communications.
        /// </summary>
        /// <param name="eventName">Name of the counter.</param>
        void UdcRecordEvent(string eventName);

        /// <summary>
        /// Used by web service clients.
        /// 
        /// Removes a recorded event event for UDC communications.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        void UdcRemoveRecordedEvent(string eventName);
    }
}
