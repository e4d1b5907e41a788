using NationalInstruments.Core;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables
{
    /// <summary>
    /// Provides extension methods for getting timer in short-named versions we can call directly
    /// instead of the metric.Timers["Timer Name"] syntax we require now
    /// Also contains timer names
    /// </summary>
    public static class MetricsExtensions
    {
        /// <summary>
        /// The name of the MetricsReported event
        /// </summary>
        public static readonly string MetricsReportedEventName = "MetricsReported";

        /// <summary>
        /// The name of the data source viewmodel set value timer
        /// </summary>
        public static readonly string DataSourceSetValue = "DataSource.SetValue";

        /// <summary>
        /// The name of the backend set value timer
        /// </summary>
        public static readonly string BackEndSetValue = "BackEnd.SetValue";

        /// <summary>
        /// The name of the viewmodel set value timer
        /// </summary>
        public static readonly string ViewModelSetValue = "ViewModel.SetValue";

        /// <summary>
        /// The name of the data source  timer
        /// </summary>
        public static readonly string DataSourceFilter = "DataSource.Filter";

        /// <summary>
        /// The name of the viewmodel  timer
        /// </summary>
        public static readonly string ViewModelFilter = "ViewModel.Filter";

        /// <summary>
        /// The name of the view  timer
        /// </summary>
        public static readonly string ViewFilter = "View.Filter";

        /// <summary>
        /// The name of the data source clear filter timer
        /// </summary>
        public static readonly string DataSourceClearFilter = "DataSource.ClearFilter";

        /// <summary>
        /// The name of the viewmodel clear filter timer
        /// </summary>
        public static readonly string ViewModelClearFilter = "ViewModel.ClearFilter";

        /// <summary>
        /// The name of the view clear filter timer
        /// </summary>
        public static readonly string ViewClearFilter = "View.ClearFilter";

        /// <summary>
        /// The name of the data source sort timer
        /// </summary>
        public static readonly string DataSourceSort = "DataSource.Sort";

        /// <summary>
        /// The name of the viewmodel sort timer
        /// </summary>
        public static readonly string ViewModelSort = "ViewModel.Sort";

        /// <summary>
        /// The name of the view sort timer
        /// </summary>
        public static readonly string ViewSort = "View.Sort";

        /// <summary>
        /// Returns a timer, named by the provided string if it exists
        /// Returns null if the Metrics object is null, or if there is no timer by that name
        /// </summary>
        /// <param name="metrics">The metrics object</param>
        /// <param name="name">The name of the timer</param>
        /// <returns>Timer in the Metrics object or null</returns>
        public static Chronograph CheckNullGetLastTimer(this Metrics metrics, string name)
        {
            // Stays null when metrics is null or when no unreported timer has this name.
            Chronograph returnTimer = null;

            if (metrics != null)
            {
                // Only UnreportedTimers is searched. When several timers share the name, the most
                // recently added one wins.
                returnTimer = metrics.UnreportedTimers.LastOrDefault(t => t.Name == name);
            }

            return returnTimer;
        }

        /// <summary>
        /// Creates a timer, named by the provided string, assigns it to the Metrics object, and returns it.
        /// If the metics object is null, returns null.
        /// </summary>
        /// <param name="metrics">The metrics object</param>
        /// <param name="name">The name of the timer</param>
        /// <returns>New timer added to the Metrics object</returns>
        public static Chronograph CheckNullCreateTimer(this Metrics metrics, string name)
        {
            // A null metrics gives back null instead of throwing, so callers must null-check the
            // returned timer before using it.
            if (metrics == null)
                return null;
            return metrics.CreateTimer(name);
        }

        /// <summary>
        /// Starts a timer in the Metrics object, that matches the provided name.
        /// If the Metrics object is null, returns null.
        /// </summary>
        /// <param name="metrics">The metrics object</param>
        /// <param name="name">The name of the timer being added to the Metrics object</param>
        /// <returns>New timer that was added to the Metrics object</returns>
        public static Chronograph CheckNullStartTimer(this Metrics metrics, string name)
        {
            if (metrics == null)
                return null;
            return metrics.StartTimer(name);
        }

        /// <summary>
        /// Starts the most recent timer in the Metrics object, by the name stored in the constants
        /// If no timer already exists, creates and starts a new timer
        /// If the Metrics object is null, returns null.
        /// </summary>
        /// <param name="metrics">The metrics object</param>
        /// <param name="name">The name of the timer being added to the Metrics object</param>
        /// <returns>The timer in the Metrics object that has been started</returns>
        public static Chronograph CheckNullStartLastTimer(this Metrics metrics, string name)
        {
            //Can't set the timer when we call CheckNullGetLastTimer. 
            //If we did, the Extension method wouldn't be generic for any Required timer constant added in the future
            Chronograph timer = CheckNullGetLastTimer(metrics, name);
            // An existing timer of this name is restarted rather than a second one being added.
            // Only when none is found does a new timer get created, and that is still null for a
            // null metrics.
            if (timer != null)
                timer.Start();
            else
                timer = CheckNullStartTimer(metrics, name);
            return timer;
        }

        /// <summary>
        /// Starts a timer in the Metric object, if a previous timer exists in the Metric object with the previous name
        /// </summary>
        /// <param name="metrics">The metrics object</param>
        /// <param name="name">The name of the timer being started</param>
        /// <param name="previousName">The name of the timer in the Metrics object that must already be defined before starting the new timer</param>
        /// <returns>Null if no timer exists with the name matching the previous name, else the timer in the Metrics object that has been started</returns>
        public static Chronograph CheckNullStartIfPreviousExists(this Metrics metrics, string name, string previousName)
        {
            //Can't set the timer when we call CheckNullGetLastTimer. 
            //If we did, the Extension method wouldn't be generic for any Required timer constant added in the future
            Chronograph previousTimer = null;
            previousTimer = CheckNullGetLastTimer(metrics, previousName);

            Chronograph timer = null;

            // The new timer starts only while a timer named previousName is still unreported.
            // Otherwise nothing is created and null is returned.
            if (previousTimer != null)
                timer = CheckNullStartTimer(metrics, name);

            return timer;
        }

        /// <summary>
        /// Starts a timer in the provided Metrics object called Name
        /// Adds an action to the visual queue to stop the timer and report render metrics after the render pass
        /// </summary>
        /// <param name="metrics">The metrics to add the timer to</param>
        /// <param name="name">The name of the timer</param>
        /// <returns>A started timer</returns>
        internal static Chronograph CheckNullStartRenderViewTimer(this Metrics metrics, string name)
        {
            Chronograph timer = CheckNullStartTimer(metrics, name);

            if (timer != null)
            {
                // The stop and report run later on the dispatcher at Render priority, not in this
                // call, so the caller gets back a timer that is still running. The condition
                // delegate always returns true.
                PlatformDispatcher.Current.BeginInvoke(
                    PlatformDispatcherPriority.Render,
                    () => true,
                    () =>
                    {
                        //Based on the SctViewModelConstants.TimeRenderViewCommand happening at Render priority, this should be
                        //queued to happen after the render pass
                        timer.CheckNullStop();
                        // Reporting comes after the stop so the render timer's elapsed time is
                        // included. The whole metrics object is reported, not only this timer.
                        metrics.CheckNullReportMetrics();
                    },
                    "CheckNullStartRenderViewTimer");
            }

            return timer;
        }

        /// <summary>
        /// Reports the metrics to the SCT ViewModel from the Metrics object
        /// </summary>
        /// <param name="metrics">The metrics object to report</param>
        public static void CheckNullReportMetrics(this Metrics metrics)
        {
            if (metrics != null)
                metrics.ReportMetrics();
        }

        /// <summary>
        /// Publicly exposes the ReportAverageElapsedTime method so it doesnt need to be 
        /// public on the interface or access protected methods from a different class instance.
        /// </summary>
        /// <param name="metrics">The metrics to report with.</param>
        public static void CheckNullReportAverageElapsedTime(this Metrics metrics)
        {
            if (metrics != null)
            {
                metrics.ReportAverageElapsedTime();
            }
        }

        /// <summary>
        /// Allows us to directly pass a list of timers into a MessageBox 
        /// </summary>
        /// <param name="timers">Timers to convert to a single string</param>
        /// <returns>A formatted string with timers, elapsed times, and a new line character</returns>
        public static string ToMetricsString(this IReadOnlyList<Chronograph> timers)
        {
            // An empty list gives an empty string. Lines appear in list order, one format call per
            // timer.
            string metricString = string.Empty;
            timers.ForEach(timer =>
            {
                // The format gets the name, the elapsed time and the newline as arguments 0, 1 and
                // 2, so the localized format string decides where the line break goes.
                metricString += string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MetricsExtensions_TimerElapsedTimeFormat, timer.Name, timer.ElapsedTime, System.Environment.NewLine);
            });
            return metricString;
        }
    }
}
