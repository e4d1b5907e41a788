using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A dictionary that maps a key to a set of values.
	/// </summary>
	/// <typeparam name="TKey">The type of the keys.</typeparam>
	/// <typeparam name="TValue">The type of the values.</typeparam>
	public interface IOneToManyDictionary<TKey, TValue>
	{
		/// <summary>
		/// Adds a value for the specified key.
		/// </summary>
		void Add(TKey key, TValue value);

		/// <summary>
		/// Determines whether the dictionary contains the specified key.
		/// </summary>
		bool ContainsKey(TKey key);

		/// <summary>
		/// Removes a value for the specified key.
		/// </summary>
		bool Remove(TKey key, TValue value);

		/// <summary>
		/// Removes the specified key and all its values.
		/// </summary>
		bool Remove(TKey key);

		/// <summary>
		/// Attempts to get the values for the specified key.
		/// </summary>
		bool TryGetValue(TKey key, out ISet<TValue> values);

		/// <summary>
		/// Gets the values for the specified key.
		/// </summary>
		ISet<TValue> this[TKey key] { get; }
	}
}
