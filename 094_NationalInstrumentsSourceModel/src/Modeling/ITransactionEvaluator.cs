using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Processes transaction items to find underlying transaction problems (pre and post validation) and apply
	/// rules so that the transaction is valid and complete.
	/// </summary>
	public interface ITransactionEvaluator
	{
		/// <summary>
		/// Called immediately after a transaction item is added
		/// </summary>
		/// <param name="itemAdded">The newly added transaction item</param>
		/// <param name="context">The context used to process the added item.</param>
		void TransactionItemAdded(TransactionItem itemAdded, TransactionContext context);

		/// <summary>
		/// Process the transaction and find underlying problems, validation errors etc.
		/// </summary>
		/// <param name="transaction">The transaction to process.</param>
		/// <param name="context">The context used to process the transaction and find underlying problems, validation errors etc.</param>
		/// <param name="runRules">True to evaluate and run all applicable rules, false to just preform minimum transaction processing(e.g. just pre and post validation)</param>
		void EvaluateTransaction(Transaction transaction, TransactionContext context, bool runRules);

		/// <summary>
		/// Validates the underlying objects of the specified transaction for the given timing.
		/// Returns false if any object did not validates.
		/// </summary>
		/// <param name="contexts">Current <see cref="ValidationContext"/>s already evaluated.  These will not be evaluated a second time.</param>
		/// <param name="transaction">The transaction.</param>
		/// <param name="validationTime">The validation time.</param>
		/// <returns>True if all referenced transaction items and objects validated; otherwise false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		bool ValidateObjectsInTransaction(List<ValidationContext> contexts, Transaction transaction, ValidationState validationTime);

		/// <summary>
		/// Called when a commit to a transaction has been completed successfully.
		/// </summary>
		/// <param name="transaction">The transaction that was commited.</param>
		void CommitSucceeded(Transaction transaction);

		/// <summary>
		/// Transitions the removal transaction items to the end state (ok for redo/undo to be transitioned from one end state to another).
		/// </summary>
		void TransitionRemovedElementsToEndState(Transaction transaction);
		
		/// <summary>
		/// Allows the TransactionEvaluator to determine if a rule is currently running and is therefore
		/// in the middle of processing.  
		/// </summary>
		bool AreRulesRunning();
	}
}
