using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An IPrioritized that has a constant priority.
    /// </summary>
    [DebuggerDisplay("{" + nameof(DebuggerDisplay) + ",nq}")]
    internal struct ConstantPriorityPrioritized : IPrioritized
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantPriorityPrioritized"/> struct.
        /// </summary>
        /// <param name="priority">The priority to always report.</param>
        public ConstantPriorityPrioritized(AsyncTaskPriority priority)
        {
            // The priority is fixed when the value is constructed, so nothing ever needs to be
            // notified of a change.
            Priority = (AsyncTaskPriorityToken)priority; // we own this, it won't change
        }

        /// <inheritdoc/>
        /// <remarks>Doesn't change, therefore this event isn't raised.</remarks>
        public event EventHandler<PriorityChangedEventArgs> PriorityChanged
        {
            // Handlers are discarded rather than stored, because the event can never be raised.
            add { }
            remove { }
        }

        /// <inheritdoc/>
        public AsyncTaskPriorityToken Priority { get; }

        [ExcludeFromCodeCoverage]
        private string DebuggerDisplay => $"{GetType().Name}: {Priority.Priority}";
    }
}
