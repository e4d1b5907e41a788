using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Determines whether items are automatically removed from the specified collection.
	/// </summary>
	internal delegate bool AutomaticallyRemoveItems<T>(ICollection<T> collection) where T : Content;
}
