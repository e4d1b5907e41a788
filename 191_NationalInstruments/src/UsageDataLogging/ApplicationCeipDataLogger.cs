using NationalInstruments.Core;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// The different contexts in which we send Application Startup usage data. Used for sending different CEIP data for launch scenarios.
    /// </summary>
    internal enum CommandLineCeipContext
    {
        /// <summary>
        /// We are launching an application for the first time.
        /// </summary>
        InitialLaunch = 0,
        /// <summary>
        /// We are launching an application when there is already an existing running application.
        /// </summary>
        ForwardedToExistingInstance = 1
    }

    /// <summary>
    /// Logs usage data gathered when the application starts up.
    /// </summary>
    public interface IApplicationCeipDataLogger
    {
        /// <summary>
        /// Logs the application startup usage data.
        /// </summary>
        void LogApplicationStartupCeipData();
    }
}
