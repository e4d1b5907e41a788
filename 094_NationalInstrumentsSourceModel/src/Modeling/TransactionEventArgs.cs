using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Informs listeners that a transaction has committed.
	/// </summary>
	public class TransactionEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="scope">Scope of the transaction.</param>
		/// <param name="transactionInfo">Transaction description passed into the <see cref="ITransactionManager"/>.</param>
		/// <param name="transactionItems">List of <see cref="TransactionItem"/> representing changes made, where adding and subtracting transaction types are noted with AddingItemTransaction and RemovingItemTransaction respectively, while property changes are simple TransactionItems.</param>
		/// <param name="reason">Reason for the transaction commit.</param>
		/// <param name="messages">Mesages generated through rule processing.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public TransactionEventArgs(TransactionScope scope, ITransactionInfo transactionInfo, List<TransactionItem> transactionItems, TransactionChangeReason reason, MessageCollection messages)
		{
			// Every value is stored as given and then exposed read-only. Nothing is checked for
			// null.
			Scope = scope;
			TransactionInfo = transactionInfo;
			// The caller's list itself is kept, not a copy, so later changes to it show through
			// Transactions to every listener.
			Transactions = transactionItems;
			Reason = reason;
			Messages = messages;
		}

		/// <summary>
		/// Scope of the transaction.
		/// </summary>
		public TransactionScope Scope { get; private set; }

		/// <summary>
		/// Transaction description passed into the <see cref="ITransactionManager"/>.
		/// </summary>
		public ITransactionInfo TransactionInfo { get; private set; }

		/// <summary>
		/// List of <see cref="TransactionItem"/> representing changes made, where adding and subtracting
		/// transaction types are noted with AddingItemTransaction and RemovingItemTransaction respectively,
		/// while property changes are simple TransactionItems.
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public List<TransactionItem> Transactions { get; private set; }

		/// <summary>
		/// Reason for the transaction commit.
		/// </summary>
		public TransactionChangeReason Reason { get; private set; }

		/// <summary>
		/// Mesages generated through rule processing.
		/// </summary>
		public MessageCollection Messages { get; private set; }
	}
}
