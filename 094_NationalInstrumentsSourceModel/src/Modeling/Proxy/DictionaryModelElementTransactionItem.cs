using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Provides a <see cref="TransactionItem"/> that represents a change to a <see cref="DictionaryModelElement"/>.
	/// </summary>
	[SuppressMessage(
		"NationalInstruments.MeasurementStudio.Libraries",
		"LRT007:InternalTypesAreInInternalNamespace",
		Justification = "TODO")]
	[SuppressMessage(
		"NationalInstruments.MeasurementStudio.Libraries",
		"LRT007:InternalTypesAreInInternalNamespace",
		Justification = "TODO")]
	internal class DictionaryModelElementTransactionItem : TransactionItem
	{
		DictionaryModelElement _dictionaryProxy;
		DictionaryChangeTypes _changeType;
		XamlElement _oldValue;
		XamlElement _newValue;
		object _key;

		/// <summary>
		/// Initializes a new instance of the <see cref="DictionaryModelElementTransactionItem"/> class.
		/// </summary>
		/// <param name="dictionaryProxy">The dictionary proxy.</param>
		/// <param name="changeType">Type of the change.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		/// <param name="key">The key.</param>
		public DictionaryModelElementTransactionItem(DictionaryModelElement dictionaryProxy, DictionaryChangeTypes changeType,
			XamlElement oldValue, XamlElement newValue, object key)
			: base(dictionaryProxy)
		{
			_dictionaryProxy = dictionaryProxy;
			_changeType = changeType;
			_oldValue = oldValue;
			_newValue = newValue;
			_key = key;
		}

		/// <summary>
		/// Determines if the transaction can be merged with the older transaction item.
		/// </summary>
		public override bool CanMerge(TransactionItem olderTransaction)
		{
			// Dictionary changes are never merged, so each one is undone separately.
			return false;
		}

		/// <summary>
		/// Merges this transaction with olderTransaction.
		/// </summary>
		public override CollapseCommand Merge(TransactionItem olderTransaction)
		{
			// Merge is never called, because CanMerge always returns false.
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Reapply the change.
		/// </summary>
		public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
		{
			// Redo applies the change again without recording a new transaction.
			switch (_changeType)
			{
				case DictionaryChangeTypes.Add:
					_dictionaryProxy.AddWithoutTransaction(_key, _newValue);
					break;
				// Clear stands for the removal of a single key, as recorded by Remove.
				case DictionaryChangeTypes.Clear:
					_dictionaryProxy.RemoveWithoutTransaction(_key);
					break;
				case DictionaryChangeTypes.Replace:
					_dictionaryProxy.ReplaceWithoutTransaction(_key, _newValue);
					break;
			}
		}

		/// <summary>
		/// Rollback the change.
		/// </summary>
		public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
		{
			// Each rollback case applies the inverse of its change, using the stored old value.
			switch (_changeType)
			{
				case DictionaryChangeTypes.Add:
					_dictionaryProxy.RemoveWithoutTransaction(_key);
					break;
				case DictionaryChangeTypes.Clear:
					// This re-adds the value that was removed, under the same key.
					_dictionaryProxy.AddWithoutTransaction(_key, _oldValue);
					break;
				case DictionaryChangeTypes.Replace:
					_dictionaryProxy.ReplaceWithoutTransaction(_key, _oldValue);
					break;
			}
		}

		/// <summary>
		/// Add the events that must fire due to the transaction, if any, to be fired.
		/// </summary>
		/// <param name="eventManager">Used for collecting the events to notify to.</param>
		/// <param name="order">Indicates whether notifications are Remaining or Preview order.</param>
		public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
		}
	}
}
