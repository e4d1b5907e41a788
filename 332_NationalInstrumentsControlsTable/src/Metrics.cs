/*
 * Collects named Chronograph timers until they are reported, then raises MetricsReported with
 * either the list of timers or their average elapsed time, and forgets them. Timers made through
 * CreateTimer or StartTimer stay pending until one of the two report methods empties the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables
{
    public class Metrics
    {
        private readonly List<Chronograph> _unreportedTimers;

        public event EventHandler<MetricsReportedEventArgs> MetricsReported;

        internal IReadOnlyList<Chronograph> UnreportedTimers => _unreportedTimers;

        public Metrics()
        {
            _unreportedTimers = new List<Chronograph>();
        }

        internal Chronograph CreateTimer(string name)
        {
            var timer = new Chronograph(name);
            _unreportedTimers.Add(timer);
            return timer;
        }

        internal Chronograph StartTimer(string name)
        {
            Chronograph timer = CreateTimer(name);
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Nothing is raised when no timers are pending; handlers get a snapshot array, so clearing
        /// the list afterwards does not change what they received.
        /// </summary>
        internal void ReportMetrics()
        {
            if (_unreportedTimers.Any())
            {
                OnMetricsReported(_unreportedTimers.ToArray());
                _unreportedTimers.Clear();
            }
        }

        internal void ReportAverageElapsedTime()
        {
            if (_unreportedTimers.Any())
            {
                // Caution: We should not enumerate unreportedTimers more than once so convert unreported timers to an array
                var unreportedTimersInArray = _unreportedTimers.ToArray();
                _unreportedTimers.Clear();

                // The average uses ElapsedTime, which leaves out the open interval of a timer
                // still running; e.g. timers at 100 and 300 ms give 200.0.
                var averageElapsedTime = unreportedTimersInArray.Average(t => t.ElapsedTime);
                OnAverageElapsedTimeReported(averageElapsedTime);
            }
        }

        protected virtual void OnMetricsReported(IReadOnlyList<Chronograph> timers)
        {
            MetricsReported?.Invoke(this, new MetricsReportedEventArgs(timers));
        }

        protected virtual void OnAverageElapsedTimeReported(double averageElapsedTime)
        {
            MetricsReported?.Invoke(this, new MetricsReportedEventArgs(averageElapsedTime));
        }
    }
}
