using System;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An open transaction: the changes made to the model while it is open are recorded in it until it is committed or
    /// canceled. Disposing an open transaction cancels it. Its tags tell the rules and tools what it does (an
    /// interactive wiring operation carries a <see cref="WiringTransactionTag"/>).
    /// </summary>
    public interface IActiveTransaction : ICompletedTransaction, IDisposable, ITagCollectionOwner
    {
        /// <summary>Gets or sets a value indicating whether the transaction propagates to linked copies of its content.</summary>
        new bool ShouldPropagate { get; set; }

        /// <summary>Commits the transaction.</summary>
        /// <returns>The completed transaction.</returns>
        ICompletedTransaction Commit();

        /// <summary>Commits the transaction, optionally sending its notifications later.</summary>
        /// <param name="delayNotifications">Whether the notifications are delayed.</param>
        /// <returns>The completed transaction.</returns>
        ICompletedTransaction CommitDelayed(bool delayNotifications);

        /// <summary>Commits the transaction and discards it from the undo stack.</summary>
        /// <returns>The completed transaction.</returns>
        ICompletedTransaction CommitAndDiscardUnsafely();

        /// <summary>Cancels the transaction, rolling back its changes.</summary>
        void Cancel();

        /// <summary>Adds a tag to the transaction.</summary>
        /// <param name="tag">The tag.</param>
        new void AddTag(ITag tag);
    }
}
