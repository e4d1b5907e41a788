using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// This class defines an extension on IEnumerable&lt;IRowContent&gt; to provide advanced filtering
    /// </summary>
    public static class ContentDataSourceExtensions
    {
        /// <summary>
        /// Takes a predicate and returns the first item of the collection that satisfies that predicate
        /// </summary>
        /// <param name="dataSource">The enumeration of rows on which to check the predicate</param>
        /// <param name="predicate">The predicate</param>
        /// <param name="rowContent">First item of the collection that satisfies the predicate</param>
        /// <returns>Returns the index of the first item satisfyng the predicate. If no item is found, it returns -1</returns>
        public static int FindItem<T>(this IEnumerable<T> dataSource, Predicate<T> predicate, out T rowContent) where T : IRowContent
        {
            // FindItems is lazy, so FirstOrDefault stops scanning at the first match; later rows
            // are never tested against the predicate.
            var item = dataSource.FindItems(predicate).FirstOrDefault();
            // KeyValuePair is a struct, so "no match" shows up as the default pair (key 0, default
            // value) rather than null; comparing against it is how the empty case is told apart.
            if (item.Equals(default(KeyValuePair<int, T>)))
            {
                // On no match the out value is default(T) and -1 is returned, so callers test the
                // index rather than the row.
                rowContent = default(T);
                return -1;
            }
            rowContent = item.Value;
            return item.Key;
        }

        /// <summary>
        /// Takes a predicate and retrieves all the items that satisfy that predicate
        /// </summary>
        /// <param name="dataSource">The enumeration of rows on which to check the predicate</param>
        /// <param name="predicate">The predicate</param>
        /// <returns>An enumeration containing the the rows that satisfy the predicate</returns>
        public static IEnumerable<KeyValuePair<int, T>> FindItems<T>(this IEnumerable<T> dataSource, Predicate<T> predicate) where T : IRowContent
        {
            // The predicate is checked only when enumeration starts, since this is an iterator; a
            // null predicate is not reported at the call site.
            Verifier.VerifyArgumentIsNotNull(predicate, "predicate");

            // The index counts every row enumerated, matched or not, so each yielded key is the
            // row's position in the source order (e.g. matches at positions 2 and 5 yield keys 2
            // and 5).
            var index = 0;
            foreach (var rowContent in dataSource)
            {
                if (predicate(rowContent))
                {
                    yield return new KeyValuePair<int, T>(index, rowContent);
                }

                index++;
            }
        }
    }
}
