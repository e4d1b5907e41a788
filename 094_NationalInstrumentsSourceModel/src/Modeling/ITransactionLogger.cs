using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Represents a detailed logging interface for transactions.
	/// </summary>
	public interface ITransactionLogger
	{
		/// <summary>
		/// Logs the beginning of a transaction.
		/// </summary>
		/// <param name="transactionLevel">Whether this item is the start of an outermost, inner, or recruiter transaction.</param>
		/// <param name="description">The description of the transaction to signal incoming changes.</param>
		/// <param name="transactionType">The type of transaction to signal incoming changes.</param>
		void LogBeginTransaction(TransactionScope transactionLevel, string description, TransactionPurpose transactionType);
		
		/// <summary>
		/// Logs a change, which is described by a transaction item.
		/// </summary>
		/// <param name="item">The item describing a change</param>
		void LogTransactionItem(TransactionItem item);
		
		/// <summary>
		/// Logs the beginning of any pre-validation for the transaction.
		/// </summary>
		void LogBeginPreValidation();
		
		/// <summary>
		/// Logs the end of pre validation for the transaction.
		/// </summary>
		/// <param name="result">True if validation passed else false.</param>
		/// <param name="errorMessage">A string indicating the sum of all errors if the result is false.</param>
		void LogEndPreValidation(bool result, string errorMessage);
		
		/// <summary>
		/// Logs the beginning of the firing off of the rules for the transaction.
		/// </summary>
		void LogBeginRules();

		/// <summary>
		/// Reports that a rule was asked to process the current transaction.
		/// </summary>
		/// <param name="ruleClass">The type of the rule that ran.</param>
		/// <param name="result">The outcome of the rule</param>
		/// <param name="timeElapsed">The amount of time spent running the rule (in ticks)</param>
		void LogRanRule(Type ruleClass, TransactionResultStatus result, long timeElapsed);
		
		/// <summary>
		/// Logs the end of the firing off of the rules for the transaction.
		/// </summary>
		void LogEndRules();
		
		/// <summary>
		/// Logs the beginning of any post validation for the transaction.
		/// </summary>
		void LogBeginPostValidation();
		
		/// <summary>
		/// Logs the end of the post validation for the transaction.
		/// </summary>
		/// <param name="result">True if validation passed else false.</param>
		/// <param name="errorMessage">A string indicating the sum of all errors if the result is false.</param>
		void LogEndPostValidation(bool result, string errorMessage);
		
		/// <summary>
		/// Logs the end of a transaction, and why it ended.
		/// </summary>
		/// <param name="result">The reason why the transaction ended (committed, error, etc)</param>
		void LogEndTransaction(TransactionChangeReason result);
	}
}
