using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Interface for a dictionary with convenience methods for loading typed objects from the dictionary.
	/// </summary>
	[StableApi]
	public interface IMetadataDictionary
	{
		/// <summary>
		/// Attempts to get a value of the given type from the metadata dictionary.
		/// </summary>
		/// <typeparam name="T">Expected type of the value to be retrieved.</typeparam>
		/// <param name="key">The key for the value that is being retrieved.</param>
		/// <param name="value">The value being retrieved.</param>
		/// <returns>True if the corresponding value can be found, false otherwise.</returns>
		bool TryGetValue<T>(XName key, out T value);

		/// <summary>
		/// Attempts to get the kind from the metadata dictionary.
		/// </summary>
		/// <param name="key">The key to get the kind of.</param>
		/// <param name="kind">The kind if it can be found.</param>
		/// <returns>True if the kind can be found, false otherwise.</returns>
		bool TryGetKind(XName key, out KindInfo kind);
	}
}
