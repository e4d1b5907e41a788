using NationalInstruments.Core;
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Extensions methods for <see cref="ITransactionManager"/>
	/// </summary>
	public static class ITransactionManagerExtensions
	{
		/// <summary>
		/// Begins a user transaction (the form the shell and the project explorer call).
		/// </summary>
		public static IActiveTransaction BeginTransaction(this ITransactionManager transactionManager, string description)
		{
			return transactionManager.BeginTransaction(description, TransactionPurpose.User);
		}

		/// <summary>
		/// Begins a user transaction with no description (the form the VI model's data items call).
		/// </summary>
		public static IActiveTransaction BeginTransaction(this ITransactionManager transactionManager)
		{
			return transactionManager.BeginTransaction(string.Empty, TransactionPurpose.User);
		}

		/// <summary>
		/// Same as <see cref="ITransactionManager.BeginTransaction"/> but with null checking
		/// on the <see cref="ITransactionManager"/> implementation itself.
		/// </summary>
		/// <param name="transactionManager">Transaction Manager</param>
		/// <param name="description">See <see cref="ITransactionManager.BeginTransaction"/></param>
		/// <param name="transactionType">See <see cref="ITransactionManager.BeginTransaction"/></param>
		/// <returns>See <see cref="ITransactionManager.BeginTransaction"/></returns>
		public static IActiveTransaction CheckNullBeginTransaction(this ITransactionManager transactionManager, string description, TransactionPurpose transactionType)
		{
			// With no manager this returns null instead of throwing. CheckNullCommit accepts that
			// null, so the pair can wrap code that runs without a manager.
			if (transactionManager == null)
			{
				return null;
			}
			return transactionManager.BeginTransaction(description, transactionType);
		}

		/// <summary>
		/// Same as <see cref="IActiveTransaction.Commit"/> but with null checking
		/// on the <see cref="IActiveTransaction"/> implementation itself.
		/// </summary>
		/// <param name="transaction">Active transaction</param>
		public static void CheckNullCommit(this IActiveTransaction transaction)
		{
            // A null transaction has nothing to commit, so this returns without doing anything.
            if (transaction != null)
            {
                transaction.Commit();
            }
		}
	}
}
