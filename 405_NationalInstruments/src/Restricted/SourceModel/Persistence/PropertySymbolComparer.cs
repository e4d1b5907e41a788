using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Persistence
{
    /// <summary>
    /// Orders property symbols by their XML names: namespace, then local name (ordinal), so that properties are
    /// written in the same order every time.
    /// </summary>
    internal sealed class PropertySymbolComparer<T> : IComparer<T>
        where T : PropertySymbol
    {
        /// <summary>Gets the shared instance (the comparer keeps no state).</summary>
        public static PropertySymbolComparer<T> Instance { get; } = new PropertySymbolComparer<T>();

        /// <inheritdoc />
        public int Compare(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            var result = string.CompareOrdinal(x.FullyQualifiedName.NamespaceName, y.FullyQualifiedName.NamespaceName);
            return result != 0 ? result : string.CompareOrdinal(x.FullyQualifiedName.LocalName, y.FullyQualifiedName.LocalName);
        }
    }
}
