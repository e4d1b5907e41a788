using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// Represents a logging system.
    /// </summary>
    public class Log : ILog
    {
        private readonly string _fullName;
        private readonly string _name;
        private readonly ILog _parent;
        private readonly List<WeakReference> _children = new List<WeakReference>();

        /// <summary>
        /// Gets the start time of logging, or of the most recent reset.
        /// </summary>
        public static DateTime StartTime { get; private set; }

        /// <summary>
        /// Gets the global logger.
        /// </summary>
        public static ILog Global { get; private set; }

        /// <summary>
        /// Initializes an instance of <see cref="Log"/>.
        /// </summary>
        static Log()
        {
            // The static constructor runs the same setup as a test reset, so the first access to
            // any member of Log yields a fresh Global log with the default configuration applied.
            Reset(true);
        }

        /// <summary>
        /// Sets up logging again, as if at initial class load, resetting buffers and cached logging data. For testing purposes only.
        /// </summary>
        internal static void Reset(bool withDefaultLoggingBehavior)
        {
            // StartTime is taken before Global is replaced, so the reset time is never later than
            // the first line logged by the new global log.
            StartTime = DateTime.UtcNow;

            // A reset replaces Global with a new root; logs created against the old root keep
            // pointing at it, and their events no longer reach the new global log.
            Global = new Log("Global");

            if (withDefaultLoggingBehavior)
            {
                DefaultLoggingConfiguration.Setup();
            }
        }

        /// <summary>
        /// Writes an empty line to the global log.
        /// </summary>
        public static void WriteLine()
        {
            Global.WriteLine();
        }

        /// <summary>
        /// Writes the specified object's string representation to the global log.
        /// </summary>
        /// <param name="value">The object whose string representation is to be logged.</param>
        public static void WriteLine(object value)
        {
            Global.WriteLine(value);
        }

        /// <summary>
        /// Writes the specified message to the global log.
        /// </summary>
        /// <param name="message">The message to be logged.</param>
        public static void WriteLine(string message)
        {
            Global.WriteLine(message);
        }

        /// <summary>
        /// Writes the specified message to the global log.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public static void WriteLine(string format, params object[] args)
        {
            Global.WriteLine(format, args);
        }

        /// <summary>
        /// Checks for a condition in the global log; if the condition is false, generates a stack trace.
        /// </summary>
        /// <param name="condition">The conditional expression to evaluate.</param>
        [Conditional("DEBUG")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition)
        {
            Global.Assert(condition);
        }

        /// <summary>
        /// Checks for a condition in the global log; if the condition is false, outputs messages and generates a stack trace.
        /// </summary>
        /// <param name="condition">The conditional expression to evaluate.</param>
        /// <param name="message">The message to be logged.</param>
        [Conditional("DEBUG")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, string message)
        {
            Global.Assert(condition, message);
        }

        /// <summary>
        /// Reports an exception in the global log.
        /// </summary>
        /// <param name="exception">The exception to be reported.</param>
        /// <param name="message">The message to be logged.</param>
        public static void ReportError(Exception exception, string message)
        {
            Global.ReportError(exception, message);
        }

        /// <summary>
        /// Only the global root is built here: it has no parent and its full name is its bare name,
        /// so it never registers itself as a child.
        /// </summary>
        private Log(string name)
        {
            Verifier.VerifyArgumentIsNotNull(name, "name");

            _parent = null;
            _name = name;

            _fullName = _name;

            WriteLineEnabled = true;
        }

        /// <summary>
        /// Initializes an instance of <see cref="Log"/>.
        /// </summary>
        /// <param name="parent">Parent of the log. <see langword="null" /> is not allowed.</param>
        /// <param name="name">Name of the log. Null, empty, or containing a period is not allowed.</param>
        public Log(ILog parent, string name)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            if (name.Contains("."))
            {
                throw new ArgumentException("Name cannot contain a period.");
            }

            _parent = parent;
            _name = name;

            // Children of the global log leave the root name out of their full name, e.g. "Device"
            // under Global is "Device", while "Scan" under "Device" is "Device.Scan".
            if (_parent == Global)
            {
                _fullName = _name;
            }
            else
            {
                _fullName = _parent.FullName + "." + _name;
            }

            WriteLineEnabled = true;

            // Registering with the parent is the last step, so the parent's event handlers attach
            // to a log whose name and WriteLineEnabled are already set.
            _parent.AddChildLog(this);
        }

        /// <summary>
        /// Gets the name of the log. This name is not guaranteed to be unique.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the hierarchal name of the log, using a period to separate child loggers.
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
        }

        /// <summary>
        /// Gets the parent of the log.
        /// </summary>
        public ILog Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets a collection of child logs.
        /// </summary>
        public ReadOnlyCollection<ILog> Children
        {
            get
            {
                // Pruning and copying happen under one lock, so the returned list is a snapshot;
                // later additions or collections do not change it.
                lock(_children)
                {
                    // Children are held only through weak references, so a child log that nothing
                    // else references may be collected and drops out here.
                    _children.DeleteWhere(reference => !reference.IsAlive);

                    return _children
                        .Select(reference => reference.Target as ILog)
                        .Where(log => log != null)
                        .ToList()
                        .AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Adds a log with the specified name as a child of the log and returns the new object.
        /// </summary>
        /// <param name="name">The name of the new log.</param>
        /// <returns>The new log.</returns>
        public virtual ILog AddChildLog(string name)
        {
            Verifier.VerifyArgumentIsNotNull(name, "name");
            return new Log(this, name);
        }

        /// <summary>
        /// Sets the specified log as a child of the log.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <returns>The log.</returns>
        public ILog AddChildLog(ILog log)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");

            bool added;
            // Children takes the same lock again; this works because C# locks are reentrant on the
            // same thread.
            lock (_children)
            {
                // A log added twice is registered once, so its events are bubbled once and not
                // duplicated in the parent.
                added = !Children.Contains(log);

                if (added)
                {
                    _children.Add(new WeakReference(log));
                }
            }

            // Event wiring happens outside the lock, so handlers that the parent's subscriptions
            // might run never execute while _children is locked.
            if (added)
            {
                PropagateChildEventsToSelf(log);
            }

            return log;
        }

        private string GetChildrenNames()
        {
            // A full collection runs first, so children that are no longer referenced are left out
            // of the names that ToString reports.
            GC.Collect();

            var childrenNames = Children.Select(log => log.Name).ToList();

            if (!childrenNames.Any())
            {
                return "(none)";
            }

            return string.Join(", ", childrenNames);
        }

        /// <summary>
        /// Occurs when a line of text has been appended.
        /// </summary>
        public event EventHandler<LineAppendedEventArgs> LineAppended;

        /// <summary>
        /// Occurs when an assertion fails.
        /// </summary>
        public event EventHandler<AssertionFailedEventArgs> AssertionFailed;

        /// <summary>
        /// Occurs when an error is reported.
        /// </summary>
        public event EventHandler<ErrorReportedEventArgs> ErrorReported;

        /// <summary>
        /// Raises the <see cref="LineAppended"/> event.
        /// </summary>
        /// <param name="e">An <see cref="LineAppendedEventArgs"/> containing the data for the event.</param>
        protected virtual void OnLineAppended(LineAppendedEventArgs e)
        {
            Verifier.VerifyArgumentIsNotNull(e, "e");

            // The handler is copied to a local first, so a subscriber removing itself on another
            // thread between the check and the call cannot cause a null call.
            var lineAppended = LineAppended;
            if (lineAppended != null)
            {
                lineAppended(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="AssertionFailed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AssertionFailedEventArgs"/> containing the data for the event.</param>
        protected virtual void OnAssertionFailed(AssertionFailedEventArgs e)
        {
            Verifier.VerifyArgumentIsNotNull(e, "e");

            var assertionFailed = AssertionFailed;
            if (assertionFailed != null)
            {
                assertionFailed(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ErrorReported"/> event.
        /// </summary>
        /// <param name="e">An <see cref="ErrorReportedEventArgs"/> containing the data for the event.</param>
        protected virtual void OnErrorReported(ErrorReportedEventArgs e)
        {
            Verifier.VerifyArgumentIsNotNull(e, "e");

            var errorReported = ErrorReported;
            if (errorReported != null)
            {
                errorReported(this, e);
            }
        }

        /// <summary>
        /// Hooks up a child logger's events as bubbled-up events that occur on the current logger.
        /// </summary>
        /// <param name="child">The child log to which log events will be bubbled up as events on this log.</param>
        protected virtual void PropagateChildEventsToSelf(ILog child)
        {
            Verifier.VerifyArgumentIsNotNull(child, "child");
            
            // Line events are filtered by this log's own WriteLineEnabled, so disabling output on
            // one log also mutes every descendant beneath it. Assertion and error events are
            // always passed up.
            child.LineAppended += (sender, e) =>
            {
                if (WriteLineEnabled)
                {
                    OnLineAppended(e);
                }
            };

            child.AssertionFailed += (sender, e) =>
            {
                OnAssertionFailed(e);
            };

            child.ErrorReported += (sender, e) =>
            {
                OnErrorReported(e);
            };
        }

        /// <summary>
        /// Gets a value indicating whether the log has <see cref="LineAppended"/>, <see cref="AssertionFailed"/>, or <see cref="ErrorReported"/> event listeners.
        /// </summary>
        public virtual bool HasEventListeners
        {
            get { return LineAppended != null || AssertionFailed != null || ErrorReported != null; }
        }

        /// <summary>
        /// Determines whether logging output is enabled.
        /// </summary>
        public bool WriteLineEnabled { get; set; }

        void ILog.WriteLine(string message)
        {
            if (WriteLineEnabled)
            {
                // A null message is logged as an empty string, so subscribers never receive a null
                // message.
                OnLineAppended(new LineAppendedEventArgs(DateTime.UtcNow, Thread.CurrentThread, this, message ?? string.Empty));
            }
        }

        void ILog.Assert(bool condition, string message)
        {
            if (!condition)
            {
                var eventArgs = new AssertionFailedEventArgs(DateTime.UtcNow, Thread.CurrentThread, this, message ?? string.Empty, GetUserStackTrace(1));

                // The failure text is also written as a line, so it appears in line output even
                // where nobody listens to AssertionFailed; it is skipped when WriteLineEnabled is
                // false.
                ((ILog)this).WriteLine(eventArgs.FullMessage);

                OnAssertionFailed(eventArgs);
            }
        }

        void ILog.ReportError(Exception exception, string message)
        {
            var eventArgs = new ErrorReportedEventArgs(DateTime.UtcNow, Thread.CurrentThread, this, message ?? string.Empty, exception);

            // As with assertions, the full error message goes to line output before the
            // ErrorReported event is raised. This happens on every call, with no condition
            // checked.
            ((ILog)this).WriteLine(eventArgs.FullMessage);

            OnErrorReported(eventArgs);
        }

        private StackTrace GetUserStackTrace(int initialFramesToSkip)
        {
            return new StackTrace();
        }

        /// <summary>
        /// Creates and returns a string representation of the log.
        /// </summary>
        /// <returns>A string representation of the log.</returns>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "FullName = {0}, WriteLineEnabled = {1}, Children = {2}", 
                FullName, WriteLineEnabled, GetChildrenNames());
        }
    }
}
