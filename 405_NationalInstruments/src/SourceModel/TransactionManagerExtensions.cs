using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (its callers are the project explorer's element helpers): transactions begun only where none is open.
    /// </summary>
    public static partial class TransactionManagerExtensions
    {
        /// <summary>
        /// Runs an action once the open transaction is committed (at once when none is open); unlike a named side effect,
        /// each action attached runs, none replaces another.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="owner">The element the action is for.</param>
        /// <param name="action">The action.</param>
        public static void AttachAnonymousPostTransactionSideEffect(this ITransactionManager transactionManager, object owner, Action action)
        {
            transactionManager.AttachNamedPostTransactionSideEffect(owner, Guid.NewGuid().ToString("N"), action);
        }

        /// <summary>
        /// Cancels a transaction when there is one (a transaction begun only where none was open may be null).
        /// </summary>
        /// <param name="transaction">The transaction, or null.</param>
        public static void CheckNullCancel(this IActiveTransaction transaction)
        {
            transaction?.Cancel();
        }

        /// <summary>
        /// Begins a transaction unless one is open already: the changes then join the open one.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="purpose">Its purpose.</param>
        /// <returns>The transaction begun, which the caller commits, or null when the open one takes the changes.</returns>
        public static IActiveTransaction BeginTransactionIfNecessary(this ITransactionManager transactionManager, string description, TransactionPurpose purpose)
        {
            return transactionManager.IsTransacting ? null : transactionManager.BeginTransaction(description, purpose);
        }

        /// <summary>Begins a user transaction unless one is open already (the form 259's component helpers call).</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <returns>The transaction begun, or null when the open one takes the changes.</returns>
        public static IActiveTransaction BeginTransactionIfNecessary(this ITransactionManager transactionManager, string description)
        {
            return transactionManager.BeginTransactionIfNecessary(description, TransactionPurpose.User);
        }

        /// <summary>Makes a change in a user transaction (the form 259/390's component editor calls).</summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="action">The change.</param>
        public static void Transact(this ITransactionManager transactionManager, string description, Action action)
        {
            transactionManager.Transact(description, TransactionPurpose.User, action);
        }

        /// <summary>
        /// Makes a change in a transaction as soon as one may begin: now (nested in the open transaction, if any), or,
        /// while an undo or redo replays a transaction, once the replay has ended.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="purpose">Its purpose.</param>
        /// <param name="action">The change.</param>
        public static void TransactWhenPossible(this ITransactionManager transactionManager, string description, TransactionPurpose purpose, Action action)
        {
            Action transact = () => transactionManager.Transact(description, purpose, action);
            if (transactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed && transactionManager is TransactionManager manager)
            {
                manager.AfterReplay(transact);
                return;
            }
            transact();
        }

        /// <summary>
        /// Makes a change that follows another (309's instance data entries follow their dictionary) as
        /// <see cref="TransactWhenPossible"/> does: nested in the open transaction when there is one, so that it is undone
        /// and recommitted with it, else in a transaction of its own, or after an undo or redo that is replaying.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="purpose">Its purpose.</param>
        /// <param name="action">The change.</param>
        public static void TransactWhenPossibleAndRecommitIfNecessary(this ITransactionManager transactionManager, string description, TransactionPurpose purpose, Action action)
        {
            transactionManager.TransactWhenPossible(description, purpose, action);
        }

        /// <summary>
        /// Makes a size change that a view makes to fit its model (not the user's change) in a transaction of its own
        /// as soon as one may begin: now, or once an undo or redo that is replaying has ended.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="action">The change.</param>
        public static void TransactViewControlsSizeBehavior(this ITransactionManager transactionManager, string description, Action action)
        {
            transactionManager.TransactWhenPossible(description, TransactionPurpose.NonUser, action);
        }

        /// <summary>
        /// Changes elements in one user transaction (of the first element's model), undone as one; nothing when there is
        /// no element.
        /// </summary>
        /// <typeparam name="T">The type of the elements (an element type or an interface elements implement).</typeparam>
        /// <param name="elements">The elements.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="change">Changes an element.</param>
        public static void TransactOnElements<T>(this IEnumerable<T> elements, string description, Action<T> change)
        {
            var list = elements.ToList();
            var transactionManager = list.OfType<Element>().FirstOrDefault()?.TransactionManager;
            if (transactionManager == null)
            {
                return;
            }
            using (var transaction = transactionManager.BeginTransaction(description, TransactionPurpose.User))
            {
                list.ForEach(change);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Undoes a transaction committed into a still open one (a step of a drag) and takes its changes out of the open
        /// transaction, so that a following step starts again from the state before it.
        /// </summary>
        /// <param name="transaction">The committed nested transaction.</param>
        public static void RevertCommittedNestedTransaction(this ICompletedTransaction transaction)
        {
            var nested = (Restricted.SourceModel.ITransaction)transaction;
            ((Restricted.SourceModel.ITransactionReporter)nested.TransactionManager).RollbackCommittedNestedTransaction(nested);
        }
    }
}
