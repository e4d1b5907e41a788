namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Extensions to <see cref="ITransactionRecruiter"/> for <see cref="DictionaryModelElement"/>.
	/// </summary>
	public static class DictionaryModelElementTransactionRecruiterExtensions
	{
		/// <summary>
		/// Submits a <see cref="DictionaryModelElementTransactionItem"/> to the model.
		/// </summary>
		/// <param name="recruiter">The recruiter to submit the transaction to.</param>
		/// <param name="dictionaryProxy">The dictionary proxy.</param>
		/// <param name="changeType">The change type.</param>
		/// <param name="oldProxy">The proxied element the entry was previously.</param>
		/// <param name="newProxy">The proxied element the entry is now.</param>
		/// <param name="key">The key.</param>
		/// <param name="indicator">Transaction Hints to add to the <see cref="TransactionItem"/></param>
		public static void EnlistDictionaryModelElementItem(this ITransactionRecruiter recruiter,
			DictionaryModelElement dictionaryProxy,
			DictionaryChangeTypes changeType,
			XamlElement oldProxy,
			XamlElement newProxy,
			object key,
			TransactionHints indicator)
		{
			// The item holds the dictionary, the change type, the old and new values, and the key,
			// which together are enough to undo or redo the change.
			var transactionItem = new DictionaryModelElementTransactionItem(dictionaryProxy, changeType, oldProxy, newProxy, key);
			transactionItem.Hints = indicator;
			// Recording happens after the change has already been applied by the caller.
			recruiter.RecordTransaction(transactionItem);
		}
	}
}
