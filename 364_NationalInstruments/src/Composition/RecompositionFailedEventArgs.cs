using System;
using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Used for the RecompositionFailed event.
    /// </summary>
    public class RecompositionFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Construct a new RecompositionFailedEventArgs
        /// </summary>
        public RecompositionFailedEventArgs(IEnumerable<string> messages)
        {
            // The messages are copied into a list, so later changes to the source do not change
            // the event data; null throws.
            Messages = new List<string>(messages);
        }

        /// <summary>
        /// Gets the composition error messages.
        /// </summary>
        public IEnumerable<string> Messages { get; private set; }
    }
}
