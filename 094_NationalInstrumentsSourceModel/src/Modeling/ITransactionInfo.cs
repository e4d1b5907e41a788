using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Information about a transaction which can be used for logging and info purposes
	/// </summary>
	public interface ITransactionInfo
	{
		/// <summary>
		/// Gets the tags associated with the transaction.
		/// </summary>
		IEnumerable<ITag> Tags { get; }
		
		/// <summary>
		/// Gets the tag with the specified name or null if a tag with that name is not found.
		/// </summary>
		/// <param name="tagName">The name of the tag.</param>
		ITag GetTag(string tagName);
		
		/// <summary>
		/// Adds the specified tag to the transaction.
		/// </summary>
		/// <param name="tag">The tag to add.</param>
		void AddTag(ITag tag);

		/// <summary>
		/// Removes the the tag with the specified name and returns true otherwise returns
		/// false if not existing.
		/// </summary>
		/// <param name="tagName">The name of the tag.</param>
		bool RemoveTag(string tagName);

		/// <summary>
		/// Gets the purpose.
		/// </summary>
		TransactionPurpose Purpose { get; }
	}
}
