using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// If the platform dispatcher has unhandled exceptions  - which would normally terminate the application - this class provides information about the exception.
    /// Set its Handled property to true to mark the exception as handled.
    /// </summary>
    /// <remarks>
    /// With the WPF Dispatcher, unhandled exceptions terminate the entire application. Because we are a "host" assembly, this is likely a bad thing.
    /// In order to emulate the previous Core.Threading, we need to behave the same way if the work scheduled on the PlatformDispatcher throws.
    /// One way we can do this is to subscribe to the PlatformDispatcher.UnhandledException, capture all of these, unless some other platform component captures it first.
    /// </remarks>
    public class PlatformDispatcherUnhandledExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the dispatcher from which the event was raised.
        /// </summary>
        public PlatformDispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Gets the exception raised.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this event is handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="PlatformDispatcherUnhandledExceptionEventArgs"/>.
        /// </summary>
        public PlatformDispatcherUnhandledExceptionEventArgs(PlatformDispatcher dispatcher, Exception exception)
        {
            // Dispatcher and Exception are set only here; Handled is the one field handlers
            // change.
            Dispatcher = dispatcher;
            Exception = exception;
        }
    }
}
