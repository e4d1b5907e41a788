using System;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): 390's distribution member content providers apply a function to a value
    // that may be null (`x?.Map(f)`), as a call on the value.

    /// <summary>
    /// Applies a function to a value, as a call on the value.
    /// </summary>
    public static class MapExtensions
    {
        /// <summary>
        /// Returns <paramref name="map"/> applied to <paramref name="value"/>.
        /// </summary>
        public static TResult Map<T, TResult>(this T value, Func<T, TResult> map)
        {
            return map(value);
        }
    }
}
