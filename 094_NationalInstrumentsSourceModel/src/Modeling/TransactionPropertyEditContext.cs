using System;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Runs the property edits of a property editor as a transaction of the element's transaction
	/// manager: begun by <see cref="BeginEdit"/>, committed or cancelled at the end, and undone as a
	/// whole by <see cref="Rollback"/>. Written new: declared in no part; XamlElement hands one out as
	/// its IPropertyEditContext (126's interface).
	/// </summary>
	public sealed class TransactionPropertyEditContext : IPropertyEditContext, IDisposable
	{
		private readonly ITransactionManager _transactionManager;
		private IActiveTransaction _transaction;
		private ICompletedTransaction _committed;

		/// <summary>Initializes a new instance for the given manager (null: edits are made outside any transaction).</summary>
		public TransactionPropertyEditContext(ITransactionManager transactionManager)
		{
			_transactionManager = transactionManager;
		}

		/// <summary>Begins the transaction of the edit, unless one is running already.</summary>
		public void BeginEdit()
		{
			if (_transactionManager != null && _transaction == null
				&& _transactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction)
			{
				_transaction = _transactionManager.BeginTransaction("Edit Property", TransactionPurpose.User);
			}
		}

		/// <summary>Commits the edit.</summary>
		public void Commit()
		{
			if (_transaction != null)
			{
				_committed = _transaction.Commit();
				_transaction = null;
			}
		}

		/// <summary>Cancels the edit.</summary>
		public void Cancel()
		{
			if (_transaction != null)
			{
				_transaction.Cancel();
				_transaction = null;
			}
		}

		/// <summary>Cancels a running edit, or undoes the committed one while it is the last change.</summary>
		public void Rollback()
		{
			if (_transaction != null)
			{
				Cancel();
			}
			else if (_committed != null && _transactionManager != null)
			{
				_transactionManager.RollbackThroughTransaction(_committed);
				_committed = null;
			}
		}

		/// <summary>Every edit may join the running transaction.</summary>
		public bool CanBatch(IPropertyEdit edit)
		{
			return true;
		}

		/// <summary>Cancels an edit still running.</summary>
		public void Dispose()
		{
			Cancel();
		}
	}
}
