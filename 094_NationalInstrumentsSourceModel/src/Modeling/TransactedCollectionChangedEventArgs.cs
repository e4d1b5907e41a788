using System;
using System.Collections.Specialized;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// EventArgs for collection changes notified by the TransactionEventManager.
	/// </summary>
	public sealed class TransactedCollectionChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="eventManager">event manager the event was raised on, this is NOT necessarily the event manager of the transaction item</param>
		/// <param name="item">the transaction item</param>
		/// <param name="eventArgs">the NotifyCollectionChangedEventArgs</param>
		public TransactedCollectionChangedEventArgs(TransactedEventManager eventManager,
			TransactionItem item, NotifyCollectionChangedEventArgs eventArgs)
		{
			// No argument is checked. EventManager is the manager that raised the event, which may
			// not be the one that owns the transaction item.
			EventManager = eventManager;
			TransactionItem = item;
			EventArgs = eventArgs;
		}

		/// <summary>
		/// Gets the EventManager the event was raised on, this is NOT necessarily the event manager of the transaction item
		/// </summary>
		public TransactedEventManager EventManager { get; private set; }

		/// <summary>
		/// Gets the TransactionItem
		/// </summary>
		public TransactionItem TransactionItem { get; private set; }

		/// <summary>
		/// Gets the NotifyCollectionChangedEventArgs
		/// </summary>
		public NotifyCollectionChangedEventArgs EventArgs { get; private set; }
	}
}
