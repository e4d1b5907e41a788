using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Used by source model consumers which needs to build their own caches, filtered by the model elements received from the IRelevanceFilter instance.
	/// </summary>
	public interface ICreateFilteredTransactionCaches
	{
		/// <summary>
		/// The supported type. Caches of this type will be created.
		/// </summary>
		Type Type { get; }

		/// <summary>
		/// Creates the filter caches using the specified filterer.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <param name="provider">The filter cache provider.</param>
		object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider);
	}
}
