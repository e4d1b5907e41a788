using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Builds up a metadata dictionary.
	/// </summary>
	internal interface IMetadataDictionaryBuilder : IMetadataDictionary
	{
		/// <summary>
		/// Adds a value with the specified key.
		/// </summary>
		void Add(XName key, object value);

		/// <summary>
		/// Adds the specified items.
		/// </summary>
		void AddRange(IEnumerable<KeyValuePair<XName, object>> items);

		/// <summary>
		/// Gets the items.
		/// </summary>
		IEnumerable<KeyValuePair<XName, object>> Items { get; }

		/// <summary>
		/// Creates a metadata dictionary from the items.
		/// </summary>
		IMetadataDictionary ToMetadataDictionary();
	}
}
