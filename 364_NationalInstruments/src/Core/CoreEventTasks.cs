/*
 * Declares numeric identifiers for event tracing: an enum that numbers trace events, and three
 * EventTask constants that group them into tasks.
 */
using System.Diagnostics.Tracing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using NationalInstruments;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Members take implicit values in order, None being 0 and ExportedValueCreated 8, so inserting
    /// a member shifts every later number.
    /// </summary>
    public enum CoreTraceEventId
    {
        None,
        BeginInvoke,
        Invoke,
        ServiceBeginInvoke,
        PriorityChanged,
        ManagedTaskQueued,
        UIThreadTaskStarted,
        UIThreadTaskCompleted,
        ExportedValueCreated
    }

    public static class CoreEventTasks
    {
        /// <summary>
        /// The casts give the tasks the fixed numbers 1, 2 and 3.
        /// </summary>
        public const EventTask BeginInvoke = (EventTask)1;

        public const EventTask TaskScheduler = (EventTask)2;

        public const EventTask CompositionHost = (EventTask)3;
    }
}
