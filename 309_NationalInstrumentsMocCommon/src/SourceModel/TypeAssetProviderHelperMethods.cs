using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helper class for providing type asset provider stuff.
    /// </summary>
    public static class TypeAssetProviderHelperMethods
    {
        /// <summary>
        /// Helper method to return a type asset provider for a given property path element collection.
        /// </summary>
        /// <param name="path">A collection of PropertyPathElements that describes the property path to find the type asset for.</param>
        /// <param name="host">the host for this operation.</param>
        /// <param name="propertyItemTerminal">The terminal that wants to get the type asset.</param>
        /// <returns>The ITypeAssetProvider that describes the terminal.</returns>
        public static ITypeAssetProvider GetTypeAssetProviderForPath(this IEnumerable<PropertyPathElement> path, ICompositionHost host, PropertyItemTerminal propertyItemTerminal)
        {
            // This is doing weird things, because the topmost declaring type might be unset due to permission failures.
            foreach (var type in path.Reverse().Select(e => e.DeclaringType))
            {
                if (!type.IsUnset())
                {
                    return StockTypeAssets.GetTypeAssets(type, host, propertyItemTerminal);
                }
            }
            // Returns null when every declaring type in the path is unset, and also when the path
            // is empty.
            return null;
        }
    }
}
