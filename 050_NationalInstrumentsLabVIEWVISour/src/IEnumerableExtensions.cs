using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Extension methods for IEnumerable
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Return the enumerable version of this single item without foreachers
        /// Generalized version of Enumerable.Repeat(x, 1)
        /// </summary>
        /// <typeparam name="T">Item type</typeparam>
        /// <param name="item">Item</param>
        /// <returns>Singleton enumerable</returns>
        public static IEnumerable<T> SingleItemAsEnumerable<T>( this T item )
        {
            // Deferred by yield, so nothing is read until the sequence is enumerated, and a null
            // item yields one null element.
            yield return item;
        }
    }
}
