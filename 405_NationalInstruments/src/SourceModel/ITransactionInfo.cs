using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The description and content of a transaction.
    /// </summary>
    public interface ITransactionInfo
    {
        /// <summary>Gets the description shown for undo and redo.</summary>
        string Description { get; }

        /// <summary>Gets the items (changes) of the transaction.</summary>
        IList<TransactionItem> Transactions { get; }

        /// <summary>Gets the transaction this one is nested in, or null.</summary>
        ITransactionInfo ParentTransaction { get; }

        /// <summary>Gets the tags that parts of the program attach to the transaction.</summary>
        TagCollection Tags { get; }

        /// <summary>Gets the purpose of the transaction.</summary>
        TransactionPurpose Purpose { get; }

        /// <summary>Gets the state of the transaction: open, committed, canceled or undone.</summary>
        TransactionState State { get; }
    }
}
