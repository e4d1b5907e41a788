using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Interface to represent infromation about who depends on an indiviudal mapping of an Observable to an Observer
	/// </summary>
	/// <typeparam name="TKey">The type of observables that observers may depend on</typeparam>
	/// <typeparam name="TValue">The type of observer that subscribes to an observable key</typeparam>
	public interface IObserverInformation<TKey, TValue>
		where TKey : class
		where TValue : class
	{
		/// <summary>
		/// Returns true if there are no observable observer pairs.
		/// </summary>
		bool IsEmpty { get; }

		/// <summary>
		/// Returns the collection of observers of observables.  If the key has no observers the collection will be empty
		/// </summary>
		IReadOnlyCollection<TValue> GetObserversForKey(TKey element);
	}
}
