using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A representation of a TransactionSource to be invoked after the transaction has completed.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PostTransactionInfo
    {
        /// <summary>
        /// Gets or sets the TransactionSource object to be invoked after the transaction has completed.
        /// </summary>
        /// <value>The TransactionSource object to be invoked after the transaction has completed.</value>
        internal object RegisteringObject { get; set; }

        /// <summary>
        /// Gets or sets the invokation delegate.
        /// </summary>
        /// <value>The invokation delegate.</value>
        internal PostTransactionExecutor Delegate { get; set; }

        /// <summary>
        /// Check whether this TransactionSource is already in the list.
        /// </summary>
        /// <param name="other">The object to look for</param>
        /// <returns>bool</returns>
        internal bool MatchesOther(PostTransactionInfo other)
        {
            // The registering objects are compared by reference, but the delegates by delegate
            // equality, so two separately created delegates to the same method and target match. A
            // null other throws.
            return other.RegisteringObject == RegisteringObject && other.Delegate == Delegate;
        }
    }
}
