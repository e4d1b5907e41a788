using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables
{
    // This is required for QA ATs, so don't change it without telling them first.
    /// <summary>
    /// Event args used for the MetricsReported event
    /// </summary>
    public sealed class MetricsReportedEventArgs : EventArgs
    {
        /// <summary>
        /// The report type to this specific instance. 
        /// ie identifies if Timers or AverageElapsedTime is set in the constructor
        /// </summary>
        public MetricsReportType ReportType { get; private set; }

        /// <summary>
        /// Gets the timers collection.
        /// </summary>
        public IReadOnlyList<Chronograph> Timers { get; private set; }

        /// <summary>
        /// Gets the average elapsed time of the timers collection.
        /// </summary>
        public double AverageElapsedTime { get; private set; }

        /// <summary>
        /// Constructor used to report all timers tracked by the Metrics object
        /// </summary>
        /// <param name="timers">The timers to be reported</param>
        internal MetricsReportedEventArgs(IReadOnlyList<Chronograph> timers)
        {
            // AverageElapsedTime is left at 0 here, so consumers must check ReportType before
            // reading either value.
            ReportType = MetricsReportType.Timers; 
            Timers = timers;
        }

        /// <summary>
        /// Constructor used to only report the interval average of all timers over the period provided
        /// </summary>
        /// <param name="averageElapsedTime">The average elapsed time of all timers over the period provided</param>
        internal MetricsReportedEventArgs(double averageElapsedTime)
        {
            // Timers stays null for this report type. Reading it without checking ReportType first
            // yields null.
            ReportType = MetricsReportType.AverageElapsedTime; 
            AverageElapsedTime = averageElapsedTime;
        }
    }
}
