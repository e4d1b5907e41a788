using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// Interface implemented by loggers that can be used in the Logging Library
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix",
        Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it to SL,
        we would end up having multiple types of ILog names, one each per platform.")]
    public interface ILog
    {
        /// <summary>
        /// The fully qualified name of this logger.  Includes all parent names.  Includes name of this logger.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// The name of this logger. The root named logger always has the name "Log".  All other named loggers are
        /// children of the root logger (or other children).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the Parent, gets Null if this is the root logger.
        /// </summary>
        ILog Parent { get; }

        /// <summary>
        /// Get a list of all the children in this Logger's subtree.
        /// This list is immutable.  To create a child call AddChildLog.
        /// </summary>
        ReadOnlyCollection<ILog> Children { get; }

        /// <summary>
        /// Add a child log to this log hierarchy.
        /// </summary>
        /// <param name="name">name of the new log child to add. Will be added as: this.Name+"."+name</param>
        /// <returns>the child log: Log.Name="this:thislog.newlog</returns>
        [SuppressMessage("Microsoft.Design", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "1#",
            Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it to SL,
            we would end up having multiple types of ILog names, one each per platform.")]
        ILog AddChildLog(string name);

        /// <summary>
        /// Add a child log to this log hierarchy.
        /// </summary>
        /// <param name="log">log to be added as an immediate child of this logger: the Name will remain the same,
        /// the parent simply changes</param>
        /// <returns>the child log: Log.Name="this:thislog.newlog(original name component)</returns>
        [SuppressMessage("Microsoft.Design", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "1#",
            Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it to SL,
            we would end up having multiple types of ILog names, one each per platform.")]
        ILog AddChildLog(ILog log);

        /// <summary>Event to subscribe to receive line events
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances",
            Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it 
            to SL, we would end up having multiple types of ILog names, one each per platform.")]
        event EventHandler<LineAppendedEventArgs> LineAppended;

        /// <summary>
        /// Event that fires when an assertion fails.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances",
            Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it to SL,
        we would end up having multiple types of ILog names, one each per platform.")]
        event EventHandler<AssertionFailedEventArgs> AssertionFailed;

        /// <summary>Event that fires when an exception occurs with an Error Report Level
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances",
            Justification = @"We have a very strong Naming convention with ILog.  Since we are porting it to SL,
        we would end up having multiple types of ILog names, one each per platform.")]
        event EventHandler<ErrorReportedEventArgs> ErrorReported;

        /// <summary>Flag to control whether the simple text members are active or simple shut off.
        /// this flag controls both WriteLine methods - it really controlles WriteLine internally)
        /// </summary>
        bool WriteLineEnabled { get; set; }

        /// <summary>Simple text method to write a message
        /// </summary>
        /// <param name="message">message to report</param>
        void WriteLine(string message);

        /// <summary>Simple text assert method to report if an assert occurs. 
        /// Message is generated if the condition is false.
        /// </summary>
        /// <param name="condition">true if assert is to pass</param>
        /// <param name="message">message to report if condition is not true</param>
        void Assert(bool condition, string message);

        /// <summary>
        /// Method to report an exception with a custom message.
        /// </summary>
        /// <param name="exception">exception to report</param>
        /// <param name="message">custom message to report some additional detail.</param>
        void ReportError(Exception exception, string message);
    }
}
