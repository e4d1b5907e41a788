using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Filters the collection change events raised within the context of a transaction.
	/// </summary>
	public interface ITransactedCollectionEventFilter
	{
		/// <summary>
		/// Called before the updates of all the child <see cref="TransactedEventManager"/> children begin.
		/// </summary>
		/// <param name="transactedEvents">The events included in this update.</param>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		void BeginFilter(List<TransactedEventInfo> transactedEvents);
		
		/// <summary>
		/// Before any child <see cref="TransactedEventManager"/>'s event is fired, this method is called to determine
		/// whether it should be filtered and discarded.
		/// </summary>
		/// <param name="transactedEvent">The event to filter.</param>
		void FilterEvent(TransactedEventInfo transactedEvent);
		
		/// <summary>
		/// Called after the updates of all the child <see cref="TransactedEventManager"/> children end and setup for the
		/// next update begins.
		/// </summary>
		void EndFilter();
	}
	
	/// <summary>
	/// A collection whose change notifications are queued within a transaction.
	/// </summary>
	/// <typeparam name="T">The type of the items in the collection.</typeparam>
	public interface ITransactedCollection<T> : ICollection<T>
	{
		/// <summary>
		/// Called to enqueue a collection changed event tied to a <see cref="TransactionItem"/>.
		/// </summary>
		void EnqueueCollectionChanged(TransactedEventManager eventManager, TransactionItem item, NotifyCollectionChangedEventArgs e);
	}
}
