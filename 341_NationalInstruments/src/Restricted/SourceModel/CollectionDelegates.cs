using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Removes items from a collection automatically.
    /// </summary>
    /// <typeparam name="T">The type of the collection items.</typeparam>
    /// <param name="collection">The collection to remove items from.</param>
    /// <returns>True if items were removed, false otherwise.</returns>
    internal delegate bool AutomaticallyRemoveItems<T>(ICollection<T> collection) where T : Content;

    /// <summary>
    /// Creates a new collection instance for a property of an element.
    /// </summary>
    /// <typeparam name="T">The type of the collection items.</typeparam>
    /// <param name="owner">The element owning the collection.</param>
    /// <param name="propertySymbol">The symbol of the collection property.</param>
    /// <param name="automaticallyRemoveItems">Whether items are removed automatically.</param>
    /// <returns>The new collection.</returns>
    internal delegate ICollection<T> CreateNewCollectionInstance<T>(Element owner, PropertySymbol propertySymbol, bool automaticallyRemoveItems) where T : Content;
}
