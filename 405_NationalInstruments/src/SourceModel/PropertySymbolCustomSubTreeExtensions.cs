using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (362's value formatter serializer asks it; declared nowhere): whether a property is written as an
    /// XML subtree of its own, as its metadata for the owner tells (<see cref="PropertySymbolAttributes.CustomSubTree"/>).
    /// </summary>
    public static class PropertySymbolCustomSubTreeExtensions
    {
        /// <summary>
        /// Gets whether the property is written as a custom subtree for the owner.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>Whether it is.</returns>
        public static bool GetCustomSubTree(this PropertySymbol symbol, object owner)
        {
            return symbol.GetMetadata(owner).CustomSubTree;
        }
    }
}
