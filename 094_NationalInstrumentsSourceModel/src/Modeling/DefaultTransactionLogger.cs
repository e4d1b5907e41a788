using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Logs the steps from a standard <see cref="ElementContainer.Do(TransactionResult, TransactionData)"/> modification request.
    /// </summary>
    [Export(typeof(ITransactionLogger))]
    public class DefaultTransactionLogger : ITransactionLogger
    {
        /// <summary>
        /// Called when a transaction is beginning.
        /// </summary>
        /// <param name="transactionLevel">The nesting level of the transaction.</param>
        /// <param name="description">A descriptino of what the transaction will do.</param>
        /// <param name="transactionType">The purpose of this transaction.</param>
        public void LogBeginTransaction(TransactionScope transactionLevel, string description, TransactionPurpose transactionType)
        {
            // No Logging
        }

        /// <summary>
        /// Called when a TransactionItem is added to the transaction.
        /// </summary>
        /// <param name="item">The item that is to be added.</param>
        public void LogTransactionItem(TransactionItem item)
        {
            // No Logging
        }

        /// <summary>
        /// Called when Pre validation of the transaction is beginning.
        /// </summary>
        public void LogBeginPreValidation()
        {
            // No Logging
        }

        /// <summary>
        /// Called when Pre validation of the transaction has finished.
        /// </summary>
        /// <param name="result">True, if the pre validation passed, false otherwise.</param>
        /// <param name="errorMessage">If the result was false, a message indicating why.</param>
        public void LogEndPreValidation(bool result, string errorMessage)
        {
            // No Logging
        }

        /// <summary>
        /// Called before the rules are run.
        /// </summary>
        public void LogBeginRules()
        {
            // No Logging
        }

        /// <summary>
        /// Called when a rule is complete.
        /// </summary>
        /// <param name="ruleClass">The Class type of the rule.</param>
        /// <param name="result">The status resulting from running the rule.</param>
        /// <param name="timeElapsed">The amount of time that passed while running the rule.</param>
        public void LogRanRule(Type ruleClass, TransactionResultStatus result, long timeElapsed)
        {
            // No Logging
        }

        /// <summary>
        /// Called when the rules have finished.
        /// </summary>
        public void LogEndRules()
        {
            // No Logging
        }

        /// <summary>
        /// Called when the post validation process has begun.
        /// </summary>
        public void LogBeginPostValidation()
        {
            // No Logging
        }

        /// <summary>
        /// Called when the post validation process has finished.
        /// </summary>
        /// <param name="result">True, if the post validation succeeded, false otherwise.</param>
        /// <param name="errorMessage">If the post validation failed, a message indicating why.</param>
        public void LogEndPostValidation(bool result, string errorMessage)
        {
            // No Logging
        }

        /// <summary>
        /// Called when the transaction has completed.
        /// </summary>
        /// <param name="result">A flag indicating what happens when the transaction is complete.</param>
        public void LogEndTransaction(TransactionChangeReason result)
        {
            // No Logging
        }
    }
}
