using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Extension methods on the <see cref="ITransactionRecruiter"/> for adding list items.
	/// </summary>
	public static class ListTransactionRecruiterExtensions
	{
		/// <summary>
		/// An extension method on the transaction recruiter adding an ListTransactionItem for an IList&lt;&gt; to the transaction recruiter.
		/// </summary>
		/// <typeparam name="T">Type of the object to transact.</typeparam>
		/// <param name="recruiter">The transaction recruiter.</param>
		/// <param name="targetElement">The element to which the transaction item belongs.</param>
		/// <param name="transactedList">The list that is being transacted.</param>
		/// <param name="changeType">The kind of change made to the list.</param>
		/// <param name="oldValue">Value before the change.</param>
		/// <param name="newValue">Value after the change.</param>
		/// <param name="index">The index into the list.</param>
		/// <param name="hints">Transaction hints for the field item.</param>
		public static void EnlistListItem<T>(this ITransactionRecruiter recruiter, Element targetElement, IList<T> transactedList, ListChangeTypes changeType, T oldValue, T newValue, int index, TransactionHints hints = TransactionHints.None)
		{
			// A generic list goes through GenericListTransactionItem<T>, so the values stay typed.
			GenericListTransactionItem<T> newTransactionItem = new GenericListTransactionItem<T>(targetElement, transactedList, changeType, oldValue, newValue, index);
			// Hints are set before recording, so the item is complete when the recruiter receives
			// it.
			newTransactionItem.Hints = hints;
			recruiter.RecordTransaction(newTransactionItem);
		}

		/// <summary>
		/// An extension method on the transaction recruiter adding an ListTransactionItem for an IList to the transaction recruiter.
		/// </summary>
		/// <param name="recruiter">The transaction recruiter.</param>
		/// <param name="targetElement">The element to which the transaction item belongs.</param>
		/// <param name="transactedList">The list that is being transacted.</param>
		/// <param name="changeType">The kind of change made to the list.</param>
		/// <param name="oldValue">Value before the change.</param>
		/// <param name="newValue">Value after the change.</param>
		/// <param name="index">The index into the list.</param>
		/// <param name="hints">Transaction hints for the field item.</param>
		public static void EnlistListItem(this ITransactionRecruiter recruiter, Element targetElement, IList transactedList, ListChangeTypes changeType, object oldValue, object newValue, int index, TransactionHints hints = TransactionHints.None)
		{
			// A non-generic IList uses ListTransactionItem. For Clear it copies the list right
			// here, so enlist before clearing.
			ListTransactionItem newTransactionItem = new ListTransactionItem(targetElement, transactedList, changeType, oldValue, newValue, index);
			newTransactionItem.Hints = hints;
			recruiter.RecordTransaction(newTransactionItem);
		}
	}
}
