using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Routed event arguments for alerting the diagram of an execution error.
    /// </summary>
    public class ExecutionErrorEventArgs : RoutedUIEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionErrorEventArgs"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="errorSource">The error source.</param>
        public ExecutionErrorEventArgs(PlatformVisual source, Content errorSource)
            : base(DebuggingToolViewModel.ExecutionErrorEvent, source)
        {
            // The setter is private, so the error source is fixed at construction. The event is
            // always raised as DebuggingToolViewModel.ExecutionErrorEvent.
            ErrorSource = errorSource;
        }

        /// <summary>
        /// Gets the source of the error.
        /// </summary>
        /// <value>
        /// The error source.
        /// </value>
        public Content ErrorSource { get; private set; }
    }
}
