using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Routes transactions
	/// </summary>
	public class RoutedTransactionsRule : ModelBatchRule
	{
		/// <summary>
		/// Entry point for the rule
		/// </summary>
		/// <param name="transactions">Transactions that list of transactions to run the rule against</param>
		/// <param name="context">Context that contains a reference to the current transaction manager as well as any state specified by the invoker</param>
		/// <returns>Success if the rule was checked properly</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
		{
			// Always reports success and leaves the transactions unchanged.
			return TransactionResultStatus.Success;
		}
	}
}
