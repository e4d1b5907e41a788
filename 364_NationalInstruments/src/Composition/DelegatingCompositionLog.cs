/*
 * Provides the composition system's CoreEventLog export by handing calls to a child log named Host
 * Log, which each instance adds under Log.Global when it is constructed. Properties, events and
 * methods read from or write to that child log, so subscribers and settings end up on it rather
 * than on this wrapper. The static name field is initialized before any instance constructor runs,
 * so its position at the end of the class does not affect the constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Composition
{
    [Preserve(AllMembers = true)]
    [Export(typeof(CoreEventLog))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "There is a requirement to implement all of the functionality of the CoreEventLog class.")]
    public sealed class DelegatingCompositionLog : CoreEventLog
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so all forwarding goes to the same
        /// child log for the wrapper's lifetime.
        /// </summary>
        private readonly CoreEventLog _actualLogger;

        public DelegatingCompositionLog()
        {
            // Log.Global's AddChildLog decides which object comes back and whether separate
            // instances share one; this class keeps whatever it returns.
            _actualLogger = Log.Global.AddChildLog(_hostLogName);
        }

        public override string FullName
        {
            get { return _actualLogger.FullName; }
        }

        public override string Name
        {
            get { return _actualLogger.Name; }
        }

        public override CoreEventLog Parent
        {
            get { return _actualLogger.Parent; }
        }

        public override ReadOnlyCollection<CoreEventLog> Children
        {
            get { return _actualLogger.Children; }
        }

        /// <summary>
        /// New children are attached under the Host Log child, which is the same log whose Children
        /// this wrapper reports.
        /// </summary>
        public override CoreEventLog AddChildLog(string name)
        {
            return _actualLogger.AddChildLog(name);
        }

        public override CoreEventLog AddChildLog(CoreEventLog log)
        {
            return _actualLogger.AddChildLog(log);
        }

        /// <summary>
        /// Handlers are attached directly to the child log, so removing one needs the same
        /// delegate, passed through this wrapper or given to the child log.
        /// </summary>
        public override event EventHandler<LineAppendedEventArgs> LineAppended
        {
            add { _actualLogger.LineAppended += value; }
            remove { _actualLogger.LineAppended -= value; }
        }

        public override event EventHandler<ErrorReportedEventArgs> ErrorReported
        {
            add { _actualLogger.ErrorReported += value; }
            remove { _actualLogger.ErrorReported -= value; }
        }

        public override event EventHandler<UsageReportedEventArgs> UsageReported
        {
            add { _actualLogger.UsageReported += value; }
            remove { _actualLogger.UsageReported -= value; }
        }

        /// <summary>
        /// Setting this changes the child log itself, so anyone else holding that child log sees
        /// the new value.
        /// </summary>
        public override bool WriteLineEnabled
        {
            get { return _actualLogger.WriteLineEnabled; }
            set { _actualLogger.WriteLineEnabled = value; }
        }

        public override bool PreventErrorsFromHavingStackTraces
        {
            get { return _actualLogger.PreventErrorsFromHavingStackTraces; }
            set { _actualLogger.PreventErrorsFromHavingStackTraces = value; }
        }

        public override void WriteLine(string message)
        {
        }

        public override void LogError(uint errorId, Exception exception, string message)
        {
            _actualLogger.LogError(errorId, exception, message);
        }

        public override void ReportUsage(string key, string value, string uniqueIdentifier, UsageDetail usageDetail)
        {
            _actualLogger.ReportUsage(key, value, uniqueIdentifier, usageDetail);
        }

        public override void ReportErrorInternal(uint errorId, Exception exception, string message)
        {
            _actualLogger.ReportErrorInternal(errorId, exception, message);
        }

        public override void ReportError(uint errorId, Exception exception, string message)
        {
            _actualLogger.ReportError(errorId, exception, message);
        }

        public override void IncrementCounter(string key, CounterType counterToUse)
        {
            _actualLogger.IncrementCounter(key, counterToUse);
        }

        public override void FlushCounters()
        {
            _actualLogger.FlushCounters();
        }

        public override void RegisterProductName(string productName)
        {
            _actualLogger.RegisterProductName(productName);
        }

        public override string ProductName
        {
            get { return _actualLogger.ProductName; }
        }

        /// <summary>
        /// Wrapped with NotLocalized to mark the log name as text that is not meant for
        /// translation.
        /// </summary>
        private readonly static string _hostLogName = LocalizationHelpers.NotLocalized( "Host Log" );
    }
}
