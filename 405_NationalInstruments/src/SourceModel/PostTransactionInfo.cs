using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A side effect that runs after a transaction is committed.
    /// </summary>
    public class PostTransactionInfo
    {
        /// <summary>Creates the side effect.</summary>
        /// <param name="action">The action to run.</param>
        public PostTransactionInfo(Action action)
        {
            Action = action;
        }

        /// <summary>Gets the action to run.</summary>
        public Action Action { get; }
    }
}
