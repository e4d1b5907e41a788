using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Basic framework for developing a transaction-logging MEF component.
	/// </summary>
	public abstract class TransactionLogger
	{
		/// <summary>Gets a value indicating whether transaction logging is enabled</summary>
		/// <value><c>true</c> if transaction logging is enabled; otherwise, <c>false</c>.</value>
		public abstract bool IsEnabled { get; }

		#region Transaction API
		/// <summary>
		/// Each internal entry point calls the overridable hook first and then writes the platform
		/// event, so a hook that throws stops the event from being written.
		/// </summary>
		internal void LogBeginTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo, HierarchyLockingStrategy strategy)
		{
			// The locking strategy is passed only to the event source; the override hook does not
			// receive it.
			OnLogBeginTransaction(transactionSystemOwner, transactionInfo);
			// TransactionStart here pairs with TransactionStop in LogEndTransaction; event
			// consumers expect both for every transaction.
			PlatformFrameworkEventSource.Log.TransactionStart(transactionSystemOwner, transactionInfo, strategy);
		}
		internal void LogTransactionItem(Element transactionSystemOwner, TransactionItem item)
		{
			OnLogTransactionItem(transactionSystemOwner, item);
			PlatformFrameworkEventSource.Log.TransactionItemEnlisted(transactionSystemOwner, item);
		}
		internal void LogBeginPreValidation(Element transactionSystemOwner)
		{
			// Pre-validation goes only to the hook and writes no platform event.
			OnLogBeginPreValidation(transactionSystemOwner);
		}
		internal void LogEndPreValidation(Element transactionSystemOwner, bool result, string errorMessage)
		{
			// The result and error message go only to the hook.
			OnLogEndPreValidation(transactionSystemOwner, result, errorMessage);
		}

		internal void LogBeginRules(Element transactionSystemOwner)
		{
			// TransactionRulesStart here pairs with TransactionRulesStop in LogEndRules.
			OnLogBeginRules(transactionSystemOwner);
			PlatformFrameworkEventSource.Log.TransactionRulesStart(transactionSystemOwner);
		}
		internal void LogRanRule(Element transactionSystemOwner, System.Type ruleClass, TransactionResultStatus result, double timeElapsed)
		{
			// The elapsed time reaches only the hook; the platform event records the rule class
			// and its result.
			OnLogRanRule(transactionSystemOwner, ruleClass, result, timeElapsed);
			PlatformFrameworkEventSource.Log.TransactionRuleExecuted(transactionSystemOwner, ruleClass, result);
		}
		internal void LogEndRules(Element transactionSystemOwner)
		{
			OnLogEndRules(transactionSystemOwner);
			PlatformFrameworkEventSource.Log.TransactionRulesStop(transactionSystemOwner);
		}
		internal void LogBeginPostValidation(Element transactionSystemOwner)
		{
			// Post-validation, like pre-validation, writes no platform event.
			OnLogBeginPostValidation(transactionSystemOwner);
		}
		internal void LogEndPostValidation(Element transactionSystemOwner, bool result, string errorMessage)
		{
			OnLogEndPostValidation(transactionSystemOwner, result, errorMessage);
		}
		internal void LogEndTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo, TransactionChangeReason reason)
		{
			// The reason is passed through unchanged to both the hook and the event.
			OnLogEndTransaction(transactionSystemOwner, transactionInfo, reason);
			PlatformFrameworkEventSource.Log.TransactionStop(transactionSystemOwner, transactionInfo, reason);
		}

		#endregion

		#region Transaction API (for override)

		/// <summary>
		/// Called when the transaction logger should log that a transaction has begun.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="transactionInfo">The information for the transaction.</param>
		protected virtual void OnLogBeginTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that a transaction item occurred.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="item">The information for the item logged during the transaction.</param>
		protected virtual void OnLogTransactionItem(Element transactionSystemOwner, TransactionItem item)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that pre-transaction validation has begun.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		protected virtual void OnLogBeginPreValidation(Element transactionSystemOwner)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that pre-transaction validation has ended
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="result">The result of validation.</param>
		/// <param name="errorMessage">An error message, if validation failed.</param>
		protected virtual void OnLogEndPreValidation(Element transactionSystemOwner, bool result, string errorMessage)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that a set of transaction rules has begun.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		protected virtual void OnLogBeginRules(Element transactionSystemOwner)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that a rule has ran.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="ruleClass">The class of the rule.</param>
		/// <param name="result">The result of the rule execution.</param>
		/// <param name="timeElapsed">Time elapsed during rule execution.</param>
		protected virtual void OnLogRanRule(Element transactionSystemOwner, System.Type ruleClass, TransactionResultStatus result, double timeElapsed)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that a set of transaction rules has ended.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		protected virtual void OnLogEndRules(Element transactionSystemOwner)
		{
		}
		/// <summary>
		/// Called when the transaction logger should log that post-transaction validation has begun.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		protected virtual void OnLogBeginPostValidation(Element transactionSystemOwner)
		{
		}

		/// <summary>
		/// Called when the transaction logger should log that post-transaction validation has ended
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="result">The result of validation.</param>
		/// <param name="errorMessage">An error message, if validation failed.</param>
		protected virtual void OnLogEndPostValidation(Element transactionSystemOwner, bool result, string errorMessage)
		{
		}
		/// <summary>
		/// Called when the transaction logger should log that a transaction has ended.
		/// </summary>
		/// <param name="transactionSystemOwner">The root element for the transaction.</param>
		/// <param name="transactionInfo">The information for the transaction.</param>
		/// <param name="reason">Should be <c>Committing</c>, <c>RollingBack</c>, or <c>FailedPreValidation</c></param>
		protected virtual void OnLogEndTransaction(Element transactionSystemOwner, ITransactionInfo transactionInfo, TransactionChangeReason reason)
		{
		}
		#endregion
	}
}
