using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Performs utility methods that are not part of any one class in the transaction infrastructure
	/// </summary>
	public interface ITransactionHelper
	{
		/// <summary>
		/// Returns the effective result based on the results passed in (the result with the higher priority wins)
		/// </summary>
		/// <param name="results">The results.</param>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		TransactionResultStatus GetEffectiveResult(List<TransactionResultStatus> results);
		
		/// <summary>
		/// Queries the specified transaction item to determine if the target element has had one of its descendants changed via the item.
		/// </summary>
		/// <param name="targetElement">The target element.</param>
		/// <param name="transactionItem">The transaction item.</param>
		/// <returns>True if a descendant of the element has been changed in the transaction item, false otherwise</returns>
		bool IsDescendantOfTargetElementChanged( Element targetElement, TransactionItem transactionItem );
		
		/// <summary>
		/// Queries the specified transaction item to determine if the target element has had one of its ancestors changed via the item.
		/// </summary>
		/// <param name="targetElement">The target element.</param>
		/// <param name="transactionItem">The transaction item.</param>
		/// <returns>True if an ancestor of the element has been changed in the transaction item, false otherwise</returns>
		bool IsAncestorOfTargetElementChanged( Element targetElement, TransactionItem transactionItem );

		/// <summary>
		/// Finds any paired transaction items that represent moves within a list indicating the old location
		/// and the new location.
		/// </summary>
		/// <param name="transactions">The transactions to examine</param>
		/// <param name="childElementBaseType">The base type of the element that must be moved.</param>
		/// <returns>A dictionary of the results</returns>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		Dictionary<ParentChildTransactionItem, ParentChildTransactionItem> GetMoveTransactions(List<TransactionItem> transactions, Type childElementBaseType);
	}
}
