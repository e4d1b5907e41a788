using System.Collections.Generic;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Creates a new collection instance for the specified owner and property symbol.
	/// </summary>
	internal delegate ICollection<T> CreateNewCollectionInstance<T>(Element owner, PropertySymbol propertySymbol, bool automaticallyRemoveItems) where T : Content;
}
