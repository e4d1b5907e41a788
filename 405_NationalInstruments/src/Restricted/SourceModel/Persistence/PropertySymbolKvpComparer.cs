/*
 * Orders pairs of a property symbol and a value by their symbol keys alone, using the shared
 * PropertySymbolComparer<T>. Values are never compared, so two pairs with equal keys compare as 0.
 * A single shared instance is available through Instance.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Persistence
{
    internal class PropertySymbolKvpComparer<T> : IComparer<KeyValuePair<T, object>>
        where T : PropertySymbol
    {
        #region Fields

        private static readonly PropertySymbolKvpComparer<T> _instance = new PropertySymbolKvpComparer<T>();

        #endregion

        #region Properties

        public static PropertySymbolKvpComparer<T> Instance => _instance;

        #endregion

        public int Compare(KeyValuePair<T, object> x, KeyValuePair<T, object> y)
        {
            return PropertySymbolComparer<T>.Instance.Compare(x.Key, y.Key);
        }
    }
}
