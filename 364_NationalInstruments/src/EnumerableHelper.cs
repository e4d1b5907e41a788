using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments
{
    /// <summary>
    /// Utilities that perform common operations on enumerables.
    /// </summary>
    [DebuggerStepThrough]
    public static class EnumerableHelper
    {
        /// <summary>
        /// Creates an enumerable from a single item.
        /// </summary>
        /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
        /// <param name="item">The item to enumerate.</param>
        /// <returns>An enumerable with the specified item.</returns>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            // Runs lazily, and a null item still yields one element.
            yield return item;
        }

        /// <summary>
        /// Performs the action on each item of the enumeration.
        /// </summary>
        /// <typeparam name="T">The type of items in the enumeration.</typeparam>
        /// <param name="items">The items to act upon.</param>
        /// <param name="action">The action to perform on each item.</param>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            Verifier.VerifyArgumentIsNotNull(items, nameof(items));
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Performs the action on each item of the enumeration.
        /// </summary>
        /// <typeparam name="T">The type of items in the enumeration.</typeparam>
        /// <param name="items">The items to act upon.</param>
        /// <param name="action">The action to perform on each item.</param>
        public static async Task ForEachAsync<T>(this IEnumerable<T> items, Func<T, Task> action)
        {
            Verifier.VerifyArgumentIsNotNull(items, nameof(items));
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));
            foreach (var item in items)
            {
                await action(item);
            }
        }

        /// <summary>
        /// Performs the Select method using actions that return async Tasks. The actions are executed serially so that the operations occur one at a time.
        /// </summary>
        public static async Task<IEnumerable<TResult>> SelectAsync<T, TResult>(this IEnumerable<T> items, Func<T, Task<TResult>> action)
        {
            // The actions run one after another, and results keep the source order. The whole
            // sequence is materialized before the task completes.
            List<TResult> results = new List<TResult>();
            foreach (var item in items)
            {
                results.Add(await action(item));
            }
            return results;
        }

        /// <summary>
        /// Performs the Any method using actions that return async Tasks. The actions are executed serially so that the operations occur one at a time.
        /// </summary>
        public static async Task<bool> AnyAsync<T>(this IEnumerable<T> items, Func<T, Task<bool>> action)
        {
            // Stops at the first action that returns true, so later actions never run.
            foreach (var item in items)
            {
                if (await action(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs the action on each item with an index.
        /// </summary>
        /// <typeparam name="T">The type of items in the enumeration.</typeparam>
        /// <param name="items">The items to act upon.</param>
        /// <param name="action">The action to perform on each item.</param>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T, int> action)
        {
            Verifier.VerifyArgumentIsNotNull(items, nameof(items));
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));
            // Indexes start at 0 and follow the enumeration order.
            int index = 0;
            foreach (var item in items)
            {
                action(item, index++);
            }
        }

        /// <summary>
        /// Removes objects of the given type from an enumeration.
        /// </summary>
        /// <typeparam name="TFilter">The type to filter out. Implicit casting is enough to filter the type.</typeparam>
        /// <typeparam name="TResult">The underlying type of the enumeration to filter.</typeparam>
        /// <param name="items">The primary enumeration.</param>
        /// <returns>The enumerable with the items of the given type removed.</returns>
        public static IEnumerable<TResult> NotOfType<TFilter, TResult>(this IEnumerable<TResult> items)
        {
            // Items are tested with "is", so subclasses and implementations of TFilter are removed
            // too, and null items are always kept.
            return items.ToSafeEnumerable().Unless<TResult>((item) => item is TFilter);
        }

        /// <summary>
        /// Return items from an enumerable unless they match the filter.
        /// </summary>
        /// <typeparam name="T">The type of items in the enumeration.</typeparam>
        /// <param name="items">The enumeration.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The filtered items.</returns>
        public static IEnumerable<T> Unless<T>(this IEnumerable<T> items, Func<T, bool> filter)
        {
            return items.ToSafeEnumerable().Where(t => !filter(t));
        }

        /// <summary>
        /// Extension method for IEnumerable that excludes the items of one field from the another.
        /// </summary>
        /// <param name="first">first set</param>
        /// <param name="second">second set</param>
        /// <param name="selector">the selector that obtains values from items of the first set</param>
        /// <returns>the set which contains the items of the first collection which don't have values
        /// provided by the selector from the items of the second set</returns>
        public static IEnumerable<TSource> Except<TSource, TExclude>(this IEnumerable<TSource> first, IEnumerable<TExclude> second, Func<TSource, TExclude> selector)
        {
            Verifier.VerifyArgumentIsNotNull(first, nameof(first));
            Verifier.VerifyArgumentIsNotNull(second, nameof(second));
            Verifier.VerifyArgumentIsNotNull(selector, nameof(selector));
            // A selected value is yielded at most once, because Add also records values that come
            // from first. For example, first [x1, x2] that both select the value 5, with an empty
            // second, yields only x1.
            var excludeItems = second.ToHashSet();
            foreach (var item in first)
            {
                if (excludeItems.Add(selector(item)))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Utility method to add a collection of items to a collection.
        /// </summary>
        /// <typeparam name="T">The type of items in the collection.</typeparam>
        /// <param name="collection">The collection to add items to.</param>
        /// <param name="enumeration">An enumeration of items to add to the collection.</param>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> enumeration)
        {
            Verifier.VerifyArgumentIsNotNull(collection, nameof(collection));
            Verifier.VerifyArgumentIsNotNull(enumeration, nameof(enumeration));
            foreach (var t in enumeration)
            {
                collection.Add(t);
            }
        }

        /// <summary>
        /// Extension method to add a collection of key-value pairs to a dictionary as long as the dictionary doesn't already contain the key.
        /// </summary>
        public static void AddRangeIfNew<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> enumeration)
        {
            Verifier.VerifyArgumentIsNotNull(dictionary, nameof(dictionary));
            Verifier.VerifyArgumentIsNotNull(enumeration, nameof(enumeration));
            foreach (var t in enumeration)
            {
                // If a key repeats within the enumeration itself, the first pair wins, because the
                // second check sees the key already added.
                if (!dictionary.ContainsKey(t.Key))
                {
                    dictionary.Add(t);
                }
            }
        }

        /// <summary>
        /// Creates a new IEnumerable by concatenating one IEnumerable onto the end of another. If the second IEnumerable is null then the first is just returned.
        /// </summary>
        /// <typeparam name="T">The type of items in the enumeration.</typeparam>
        /// <param name="first">The first enumeration.</param>
        /// <param name="second">The second enumeration to concatenate to the end of the first. Can be null for this special version of Concat.</param>
        /// <returns>An IEnumerable representing a concatenation of the two sequences; or if the second sequence is null returns a safe version of the first sequence</returns>
        public static IEnumerable<T> ConcatIfNotNull<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            // A null first sequence is treated as empty, so only second is returned.
            var firstEnumerable = first.ToSafeEnumerable();
            if (second == null)
            {
                return firstEnumerable;
            }
            else
            {
                return firstEnumerable.Concat(second);
            }
        }

        /// <summary>
        /// Returns an enumerable that performs a traversal over an array. This
        /// enumerable enumerates according to a step size. Use a negative step size to
        /// perform a reverse traversal over the range specified by start and end.
        /// </summary>
        public static IEnumerable<T> Step<T>(this T[] array, int start, int end, int stepSize)
        {
            // Both start and end are inclusive and must be valid indexes. The direction of the
            // step decides which one must be larger. For example, start 1, end 4, step 2 gives
            // indexes 1 and 3.
            Verifier.VerifyArgumentIsNotNull(array, nameof(array));
            if (start < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(start), "Start index must be greater than or equal to 0.");
            }
            if (start >= array.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(start), "Start index must less than then length of the array.");
            }
            if (end >= array.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(end), "End index must be less than the length of the array.");
            }
            if (end < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(end), "End index must be greater than or equal to 0.");
            }
            if (stepSize == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(stepSize), "Step size must not be equal to 0.");
            }
            if (stepSize > 0 && end < start)
            {
                throw new ArgumentOutOfRangeException(nameof(start), "Start index must be <= end index for stepSize > 0.");
            }
            if (stepSize < 0 && end > start)
            {
                throw new ArgumentOutOfRangeException(nameof(end), "End index must be <= start index for stepSize < 0.");
            }

            if (stepSize > 0)
            {
                for (var i = start; i <= end; i += stepSize)
                {
                    yield return array[i];
                }
            }
            else
            {
                for (var i = start; i >= end; i += stepSize)
                {
                    yield return array[i];
                }
            }
        }

        /// <summary>
        /// Returns an enumerable that steps over every element of an array.
        /// </summary>
        public static IEnumerable<T> Step<T>(this T[] array, int stepSize)
        {
            // Both directions cover the whole array, for example length 5 with step 2 gives
            // indexes 0, 2, 4, and step -2 gives 4, 2, 0. An empty array throws, because start 0
            // or -1 fails the start check in the overload below.
            return stepSize > 0 ? array.Step(0, array.Length - 1, stepSize) : array.Step(array.Length - 1, 0, stepSize);
        }

        /// <summary>
        /// Combines the elements of IEnumerables as KeyValuePairs.
        /// </summary>
        /// <typeparam name="T0">The type of the elements of the first enumerable.</typeparam>
        /// <typeparam name="T1">The type of the elements of the second enumerable.</typeparam>
        /// <param name="first">The first collection.</param>
        /// <param name="second">The second collection.</param>
        /// <returns>All the elements of first as KeyValuePair&lt;T0, T1&gt; with the corresponding element of the second value.</returns>
        public static IEnumerable<KeyValuePair<T0, T1>> Zip<T0, T1>(this IEnumerable<T0> first, IEnumerable<T1> second)
        {
            Verifier.VerifyArgumentIsNotNull(first, nameof(first));
            Verifier.VerifyArgumentIsNotNull(second, nameof(second));

            using (IEnumerator<T0> firstEnum = first.GetEnumerator())
            using (IEnumerator<T1> secondEnum = second.GetEnumerator())
            {
                // The non-short-circuit & advances both enumerators on every step. Pairs stop at the
                // shorter sequence. For example, [a, b, c] with [1, 2] gives (a,1) and (b,2).
                while (firstEnum.MoveNext() & secondEnum.MoveNext())
                {
                    yield return new KeyValuePair<T0, T1>(firstEnum.Current, secondEnum.Current);
                }
            }
        }

        /// <summary>
        /// This extension returns the transpose of a collection of enumerabales.
        /// Enumeration stops as soon as the shortest of the enumerables is exhausted.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Transpose<T>(this IEnumerable<IEnumerable<T>> source)
        {
            // One row is produced per step, holding the current element of every inner sequence,
            // and a new array is made for each row. For example, [[1,2,3],[4,5]] gives [1,4] and
            // [2,5]. All stops at the first inner sequence that ends, so rows never come out
            // short.
            var enumerators = source.Select(e => e.GetEnumerator()).ToArray();
            try
            {
                while (enumerators.Length > 0 && enumerators.All(e => e.MoveNext()))
                {
                    yield return enumerators.Select(e => e.Current).ToArray();
                }
            }
            finally
            {
                // Runs whether the caller finishes the enumeration, stops early, or hits an
                // exception, so every inner enumerator is released.
                enumerators.ForEach(e => e.Dispose());
            }
        }

        /// <summary>
        /// Returns a <see cref="IEnumerable{T}"/> containing elements of the cartesian cross product of the two input sequences.
        /// </summary>
        /// <param name="first">left sequence</param>
        /// <param name="second">right sequence</param>
        [DebuggerStepThrough]
        public static IEnumerable<KeyValuePair<TFirst, TSecond>> CartesianProduct<TFirst, TSecond>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second)
        {
            first = first.ToSafeEnumerable();
            second = second.ToSafeEnumerable();
            // The second sequence is walked at most once. When it is not a list, its items are
            // copied into secondAsList during the first outer pass, and every later pass reads
            // that copy. If first is empty, second is never enumerated.
            var useSecondAsList = second is IList<TSecond>;
            var secondAsList = second as IList<TSecond> ?? new List<TSecond>();

            foreach (var item in first)
            {
                var secondEnumerator = useSecondAsList
                    ? secondAsList
                    : second;
                foreach (var secondItem in secondEnumerator)
                {
                    // add the item to the list so subsequent iterations of the first loop won't re-enumerate
                    if (!useSecondAsList)
                    {
                        secondAsList.Add(secondItem);
                    }
                    yield return new KeyValuePair<TFirst, TSecond>(item, secondItem);
                }
                // After the first outer pass, the cache holds every item of second, so all later
                // passes use it.
                useSecondAsList = true;
            }
        }

        /// <summary>
        /// Replaces the key in a dictionary.
        /// </summary>
        /// <typeparam name="TKey">Key type</typeparam>
        /// <typeparam name="TValue">Value type</typeparam>
        /// <param name="dictionary">Dictionary to modify</param>
        /// <param name="oldKey">Key to replace</param>
        /// <param name="newKey">New key</param>
        public static void ReplaceKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey oldKey, TKey newKey)
        {
            Verifier.VerifyArgumentIsNotNull(dictionary, nameof(dictionary));

            if (dictionary.TryGetValue(oldKey, out TValue value))
            {
                // Removing before adding lets newKey equal oldKey. The entry then ends up back
                // under the same key.
                dictionary.Remove(oldKey);
                dictionary.Add(newKey, value);
            }
        }

        /// <summary>
        /// Removes entries from a dictionary by applying a predicate on their keys.
        /// </summary>
        /// <typeparam name="TKey">Key type</typeparam>
        /// <typeparam name="TValue">Value type</typeparam>
        /// <param name="dictionary">Dictionary to operate on</param>
        /// <param name="predicate">Filter to identify items for removal from the dictionary</param>
        public static void RemoveKeysWhere<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Func<TKey, bool> predicate)
        {
            Verifier.VerifyArgumentIsNotNull(dictionary, nameof(dictionary));
            Verifier.VerifyArgumentIsNotNull(predicate, nameof(predicate));

            // Keys are copied first because removing entries while the Keys view is being
            // enumerated would invalidate it.
            var keysToRemove = dictionary.Keys.Where(predicate).ToList();

            foreach (var key in keysToRemove)
            {
                dictionary.Remove(key);
            }
        }
        
        /// <summary>
        /// Converts an enumerable to a hash set.
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="enumerable">Enumerable</param>
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> enumerable)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, nameof(enumerable));
            return new HashSet<T>(enumerable);
        }

        /// <summary>
        /// Tests whether the enumerable has exactly the supplied number of items.
        /// Note, the count must be specified, since this method is used with infinite enumerables.
        /// </summary>
        /// <typeparam name="T">Inner collection type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="desiredCount">Desired collection count.</param>
        /// <returns>True, if the enumerable has the specified count.</returns>
        public static bool HasExactly<T>(this IEnumerable<T> enumerable, int desiredCount)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, nameof(enumerable));

            // No sequence has a negative count, so the answer is false without enumerating.
            if (desiredCount < 0)
            {
                return false;
            }

            if (enumerable is ICollection<T> typedCollection)
            {
                return typedCollection.Count == desiredCount;
            }

            int count = 0;
            // Stops as soon as the count passes desiredCount, so an infinite sequence still
            // returns false once it has desiredCount + 1 items.
            foreach (var unused in enumerable)
            {
                count++;
                if (count > desiredCount)
                {
                    return false;
                }
            }

            return count == desiredCount;
        }

        /// <summary>
        /// Tests whether the enumerable has more than the specified number of items.
        /// </summary>
        /// <typeparam name="T">Inner collection type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="count">Threshold item count.</param>
        /// <returns>True, if the enumerable has more than the specified count.</returns>
        public static bool HasMoreThan<T>(this IEnumerable<T> enumerable, int count)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, nameof(enumerable));
            // Every sequence has more than a negative number of items.
            if (count < 0)
            {
                return true;
            }
            if (enumerable is ICollection<T> typedCollection)
            {
                return typedCollection.Count > count;
            }

            // Skip(count) leaves at least one item only when there are more than count items. For
            // example, with count 2, it checks for a third item. At most count + 1 items are read.
            return count == 0 ? enumerable.Any() : enumerable.Skip(count).Any();
        }

        /// <summary>
        /// Tests whether the enumerable has more than or exactly the specified number of items.
        /// 
        /// More efficient than "hasMore(n) || hasExactly(n)"
        /// </summary>
        /// <typeparam name="T">Inner collection type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="count">Threshold item count.</param>
        /// <returns>True, if the enumerable has more or exactly the specified count.</returns>
        public static bool HasMoreThanOrExactly<T>(this IEnumerable<T> enumerable, int count)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, nameof(enumerable));

            // Any sequence, even an empty one, has at least zero items.
            if (count <= 0)
            {
                return true;
            }

            if (enumerable is IList<T> list)
            {
                return list.Count >= count;
            }

            if (enumerable is ICollection<T> collection)
            {
                return collection.Count >= count;
            }

            // Checks that the count-th item exists. For example, with count 3, it skips 2 and
            // looks for one more. At most count items are read.
            return enumerable.Skip(count - 1).Any();
        }

        /// <summary>
        /// Tests whether the enumerable has fewer than the specified number of items.
        /// </summary>
        /// <typeparam name="T">Inner collection type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="count">Threshold item count.</param>
        /// <returns>True, if the enumerable has fewer than the specified count.</returns>
        public static bool HasFewerThan<T>(this IEnumerable<T> enumerable, int count)
        {
            // Fewer than n is the exact complement of at least n, so it shares that method's
            // shortcuts. A count of zero or less always gives false.
            return !enumerable.HasMoreThanOrExactly(count);
        }

        /// <summary>
        /// Tests whether the enumerable has fewer than or exactly the specified number of items.
        /// 
        /// More efficient than "hasFewerThan(n) || hasExactly(n)"
        /// </summary>
        /// <typeparam name="T">Inner collection type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="count">Threshold item count.</param>
        /// <returns>True, if the enumerable has fewer than or exactly the specified count.</returns>
        public static bool HasFewerThanOrExactly<T>(this IEnumerable<T> enumerable, int count)
        {
            // At most n is the complement of more than n. A negative count always gives false.
            return !enumerable.HasMoreThan(count);
        }

        /// <summary>
        /// Convenience method for the LINQ Repeat extension.
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="obj">Object to be repeated in the sequence.</param>
        /// <param name="count">Length of sequence.</param>
        /// <returns>A sequence with the specified object repeated a particular amount of times.</returns>
        public static IEnumerable<T> Repeat<T>(this T obj, int count)
        {
            return Enumerable.Repeat(obj, count);
        }

        /// <summary>
        /// Determine the min and max of a double <c>IEnumerable</c>.
        /// </summary>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <remarks>
        /// The performance of this function (which operates on a per-element basis) is just about the same as just calling min followed
        /// by max (which are optimized to be vectorized) and is at worst 30% slower.
        /// </remarks>
        public static void MinAndMax(this IEnumerable<double> enumerable, out double min, out double max)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, nameof(enumerable));

            // An empty sequence leaves min at positive infinity and max at negative infinity.
            // Callers can detect this by checking for min > max.
            max = double.NegativeInfinity;
            min = double.PositiveInfinity;
            foreach (var item in enumerable)
            {
                // Every comparison with NaN is false, so NaN items never change min or max.
                if (item < min)
                {
                    min = item;
                }

                if (item > max)
                {
                    max = item;
                }
            }
        }

        /// <summary>
        /// Enumerates the <see cref="IEnumerable{T}"/> at most once and collects those values into
        /// two outputs.  Generally this is used to determine if there are only two items in an
        /// enumeration, and get them.
        /// 
        /// For example:
        /// <code>
        /// using System;
        /// using System.Collections.Generic;
        /// using System.Linq;
        ///
        /// public class Program
        /// {
        ///     public static bool ExtractExactlyTwoStrings(string string1, string string2, out string s0, out string s1)
        ///     {
        ///         // The select lets us extract the values from the strings.
        ///         return new[] { string1, string2 }.Select(s => s).ExtractExactlyTwoElements(out s0, out s1);
        ///     }
        /// 
        ///     public static void Main()
        ///     {
        ///         string s0;
        ///         string s1;
        ///         Console.WriteLine(ExtractExactlyTwoStrings("Hello", "World", out s0, out s1));
        ///         Console.WriteLine(s0 ?? "null");
        ///         Console.WriteLine(s1 ?? "null");
        ///         Console.WriteLine(ExtractExactlyTwoStrings("Hello", null, out s0, out s1));
        ///         Console.WriteLine(s0 ?? "null");
        ///         Console.WriteLine(s1 ?? "null");
        ///         Console.WriteLine(ExtractExactlyTwoStrings(null, "World", out s0, out s1));
        ///         Console.WriteLine(s0 ?? "null");
        ///         Console.WriteLine(s1 ?? "null");
        ///         Console.WriteLine(ExtractExactlyTwoStrings(null, null, out s0, out s1));
        ///         Console.WriteLine(s0 ?? "null");
        ///         Console.WriteLine(s1 ?? "null");
        ///     }
        /// }
        /// </code>
        /// </summary>
        /// <typeparam name="T">Entry type.</typeparam>
        /// <param name="items">Items to split.</param>
        /// <param name="item0">First item, if found.</param>
        /// <param name="item1">Second item, if found.</param>
        /// <returns>True if there are exactly two items in the enumeration, false otherwise.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public static bool ExtractExactlyTwoElements<T>(this IEnumerable<T> items, out T item0, out T item1) where T : class
        {
            Verifier.VerifyArgumentIsNotNull(items, nameof(items));

            int num = 0;
            item0 = default(T);
            item1 = default(T);

            // num reaches 3 on a third item and the loop stops there, so the result is false.
            // item0 and item1 still hold the first two items, even when the result is false.
            foreach (T item in items)
            {
                if (num == 0)
                {
                    item0 = item;
                }
                else if (num == 1)
                {
                    item1 = item;
                }
                else
                {
                    ++num;
                    break;
                }

                ++num;
            }

            return num == 2;
        }

        /// <summary>
        /// Returns an empty enumerable is the enumerable is null.
        /// 
        /// Only use this if you actually need a safe enumerable; having an empty enumerable is more loose semantically.
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="enumerable">The enumerable to make safe.</param>
        /// <returns>The original enumerable if it's not null; an empty enumeration otherwise.</returns>
        public static IEnumerable<T> ToSafeEnumerable<T>(this IEnumerable<T> enumerable)
        {
            return enumerable ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same.
        /// 
        /// Equality is determined by testing non-null items with <c>Equals</c> and null items with referential equality.
        /// 
        /// Null enumerables or enumerables with only a single item are automatically equal.
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <typeparam name="TItem">The item test for equality.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="selector">The item selector.</param>
        /// <returns>The common value, if there is one.</returns>
        public static TItem GetCommonItem<T, TItem>(IEnumerable<T> enumerable, Func<T, TItem> selector)
            where T : class
            where TItem : class
        {
            // The source is read up to three times, by Any, by First and by Skip, so it must give
            // the same items on every pass.
            if (enumerable == null || !enumerable.Any())
            {
                return null;
            }

            // Once the running value becomes null, it stays null. A null from the first selection,
            // or any mismatch, makes the result null. For example, selections "a", "a", "b" give
            // null.
            return enumerable.Skip(1).Aggregate(selector(enumerable.First()), (r, item) => r == null || !r.Equals(selector(item)) ? null : r);
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same.
        /// 
        /// Equality is determined by testing non-null items with <c>Equals</c> and null items with referential equality.
        /// 
        /// Null enumerables or enumerables with only a single item are automatically equal.
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <typeparam name="TValue">The value test for equality.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="selector">The item selector.</param>
        /// <returns>The common value, if there is one.</returns>
        public static TValue? GetCommonValue<T, TValue>(this IEnumerable<T> enumerable, Func<T, TValue?> selector)
            where T : class
            where TValue : struct
        {
            if (enumerable == null || !enumerable.Any())
            {
                return null;
            }

            // A null selection counts as no common value, the same as a mismatch. For example, 1,
            // 1, null gives null.
            return enumerable.Skip(1).Aggregate(selector(enumerable.First()), (r, item) => !r.HasValue || !r.Equals(selector(item)) ? null : r);
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same.
        /// 
        /// Equality is determined by calling <c>Equals</c> on all the items.
        /// 
        /// Null enumerables are considered to be unequal.
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <typeparam name="TValue">The value test for equality.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="selector">The item selector.</param>
        /// <returns>The common value, if there is one.</returns>
        public static TValue? GetCommonValue<T, TValue>(this IEnumerable<T> enumerable, Func<T, TValue> selector)
            where T : class
            where TValue : struct
        {
            if (enumerable == null || !enumerable.Any())
            {
                return null;
            }

            // The first value is cast to nullable so that the accumulator can turn into null once
            // the values disagree.
            return enumerable.Skip(1).Aggregate((TValue?)selector(enumerable.First()), (r, item) => !r.HasValue || !r.Equals(selector(item)) ? null : r);
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same. Assumes False for a set of null items.
        /// 
        /// Equality is determined by testing non-null items with <c>Equals</c> and null items with referential equality.
        /// 
        /// Null enumerables or enumerables with only a single item are automatically equal.
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <param name="enumerable">Enumerable to test.</param>
        /// <param name="selector">The value selector.</param>
        /// <returns>True, if all the items are equal.</returns>
        public static bool GetCommonBoolean<T>(this IEnumerable<T> enumerable, Func<T, bool> selector)
            where T : class
        {
            // Both "items disagree" and "empty or null source" map to false. Only a shared true
            // gives true.
            return GetCommonValue(enumerable, selector) ?? false;
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same and returns true if there is one distinct item in the collection
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <param name="values">Enumerable to test.</param>
        /// <param name="value">If exactly one distinct item in the enumeration, unchanged when false</param>
        /// <returns>true when there is exactly one distinct item in the enumerable; false otherwise</returns>
        public static bool TryGetCommonValue<T>(this IEnumerable<T> values, out T value)
        {
            return TryGetCommonValue(values, out value, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Determines if all the items in an enumerable are all the same and returns true if there is one distinct item in the collection
        /// </summary>
        /// <typeparam name="T">Collection item type.</typeparam>
        /// <param name="values">Enumerable to test.</param>
        /// <param name="value">If exactly one distinct item in the enumeration, unchanged when false</param>
        /// <param name="comparer">custom <see cref="IEqualityComparer{T}"/> to test for equality of the elements</param>
        /// <returns>true when there is exactly one distinct item in the enumerable; false otherwise</returns>
        public static bool TryGetCommonValue<T>(this IEnumerable<T> values, out T value, IEqualityComparer<T> comparer)
        {
            int count = 0;
            value = default(T);

            // Reading stops at the first item that differs from the first one. An empty source
            // returns false with value left at default. A mismatch returns false with value still
            // holding the first item. For example, [3, 3, 4] gives false and value 3.
            foreach (var currentValue in values)
            {
                if (count == 0)
                {
                    count++;
                    value = currentValue;
                }
                else if (!comparer.Equals(value, currentValue))
                {
                    count++;
                    break;
                }
            }

            return count == 1;
        }

        /// <summary>
        /// Splits an enumerable using a specified predicate to determine the level at which to break the input
        /// like <see cref="string.Split(char[])"/>, the inputs (in the predicate) are sequence adjacent, not value adjacent
        /// e.g.,
        /// <code>
        ///
        /// using System;
        /// using System.Collections.Generic;
        /// using System.Linq;
        /// using System.Text;
        /// namespace Example
        /// {
        ///     class Program
        ///     {
        ///         private static void OutputSplits<T>(IEnumerable<T> inputs, Func<T, T, bool> split)
        ///         {
        ///             Console.WriteLine();
        ///             foreach (var outputs in inputs.Split(split))
        ///             {
        ///                 Console.WriteLine(string.Format("[{0}]", string.Join("; ", outputs)));
        ///             }
        ///         }
        ///         static void Main(string[] args)
        ///         {
        ///             var text = "111112222233341111";
        ///             var parts = text.Split('1', '2', '3');
        ///             
        ///             // The output of text.Zip(parts, (a, b) => new KeyValuePair&lt;char, string&gt;(a, b)) is something like:
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             OutputSplits(text.Zip(parts, (a, b) => new KeyValuePair&lt;char, string&gt;(a, b)), (i0, i1) => i0.Key != i1.Key);
        ///             // This is different from...
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [1; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [2; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             // [3; ]
        ///             OutputSplits(text, (i0, i1) => i0 != i1);
        /// 
        ///             Console.ReadKey();
        ///         }
        ///     }
        /// }
        /// </code>
        /// </summary>
        /// <typeparam name="T">Enumeration item type.</typeparam>
        /// <param name="enumerable">The items to split.</param>
        /// <param name="shouldSplit">
        /// Predicate testing that the two elements in a row on either side of the split do in fact indicate a split.
        /// The predicate takes two parameters - the first is the current value and will be non-null, the second is the next item in the collection and can be null.
        /// </param>
        /// <returns>An enumerable of enumerables, each containing inputs adjacent to a split.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800")]
        public static IEnumerable<IList<T>> Split<T>(this IEnumerable<T> enumerable, Func<T, T, bool> shouldSplit)
        {
            if (enumerable == null)
            {
                yield break;
            }

            // A null or empty source yields no groups at all, not one empty group.
            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                yield break;
            }

            // SplitStatus reads Current in its constructor, so it may only be built after a
            // successful MoveNext.
            var status = new SplitStatus<T>(enumerator, shouldSplit);

            // This is what makes the lazy splitting easy - we pass off the enumerator from one call to the next
            // This is OK because each splitter will automatically fully enumerate on an early exit.
            do
            {
                // Each group must be fully consumed before the next SplitCore runs, because all
                // groups advance the same enumerator and Previous.
                var currentSplit = SplitCore(status).ToList(); // ToList to force immediate iteration since the enumerator needs to stay in sync
                yield return currentSplit;
            } while (!status.Done);
        }

        /// <summary>
        /// Yields one group. It starts with the element already held in Previous and keeps going
        /// until the predicate reports a split between two neighbors. For example, [1, 1, 2] with
        /// "i0 != i1" gives [1, 1] here. The 2 stays in Previous, so the next call yields [2] and
        /// then sets Done.
        /// </summary>
        private static IEnumerable<T> SplitCore<T>(SplitStatus<T> status)
        {
            bool split;
            do
            {
                yield return status.Previous;

                // the next loop will exit, don't bother calling MoveNext on the enumerator
                status.Done = !status.Enumerator.MoveNext();
                if (status.Done)
                {
                    yield break;
                }

                var current = status.Enumerator.Current;
                split = status.ShouldSplit(status.Previous, current);
                // The element that caused the split is kept as Previous, so it becomes the first
                // item of the next group rather than being dropped.
                status.Previous = current;
            } while (!split);
        }

        /// <summary>
        /// The count test comes before MoveNext in the loop condition on purpose. If MoveNext ran
        /// first, the element after the last one taken would be pulled from the shared enumerator
        /// and lost to YieldTheRest.
        /// </summary>
        private static IEnumerable<T> YieldUntil<T>(IEnumerator<T> enumerator, int countToEnumerate)
        {
            for (var i = 0; i < countToEnumerate && enumerator.MoveNext(); i++)
            {
                yield return enumerator.Current;
            }
        }

        private static IEnumerable<T> YieldTheRest<T>(IEnumerator<T> enumerator)
        {
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }

        /// <summary>
        /// Sometimes it is useful to split an enumerable into two.  This will enumerate the source enumerable exactly once.
        /// </summary>
        /// <typeparam name="T">Enumeration type.</typeparam>
        /// <param name="enumerableIn">The source enumerable.</param>
        /// <param name="countOfFirstEnumerable">The number of elements to put in the first enumerable.</param>
        /// <param name="enumerableOut1">The first output enumerable (containing countOfFirstEnumerable items).</param>
        /// <param name="enumerableOut2">The second output enumerable (containing all the rest of the items).</param>
        public static void Split<T>(this IEnumerable<T> enumerableIn, int countOfFirstEnumerable, out IEnumerable<T> enumerableOut1, out IEnumerable<T> enumerableOut2)
        {
            Verifier.Verify(countOfFirstEnumerable >= 0, ExceptionGenerator.ArgumentOutOfRange, "countOfFirstEnumerable must be non-negative");
            var enumerator = enumerableIn.ToSafeEnumerable().GetEnumerator();

            // Both halves come from one enumerator, so the first half must be materialized before
            // the second starts. For example, [a, b, c, d] with a count of 1 gives [a] and [b, c,
            // d]. A count larger than the source gives the whole source, then an empty list.
            enumerableOut1 = YieldUntil(enumerator, countOfFirstEnumerable).ToList();
            enumerableOut2 = YieldTheRest(enumerator).ToList();
        }

        /// <summary>
        /// Skips all elements in a sequence until the specified value; the value itself is kept.
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="enumerable">Enumerable to operate on</param>
        /// <param name="value">Value to skip to</param>
        public static IEnumerable<T> SkipTo<T>(this IEnumerable<T> enumerable, T value)
        {
            // Keeps the first item equal to value and everything after it. If nothing matches, the
            // result is empty. Equals is called on each item, not on value.
            return enumerable.ToSafeEnumerable().SkipWhile(v => !v.Equals(value));
        }

        /// <summary>
        /// Tries to get a single element from an enumerable.
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="enumerable">Enumerable to operate on</param>
        /// <param name="singleElement">Single element from the enumerable when the method returns true</param>
        /// <returns>True, if there is exactly one element in the enumerable</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800")]
        public static bool TryGetSingleElement<T>(this IEnumerable<T> enumerable, out T singleElement)
        {
            // At most two elements are read, so a long or infinite sequence is not fully
            // enumerated.
            var enumerator = enumerable.GetEnumerator();

            if (enumerator.MoveNext())
            {
                singleElement = enumerator.Current;
                if (!enumerator.MoveNext())
                {
                    return true;
                }
            }

            singleElement = default(T);
            return false;
        }

        /// <summary>
        /// Returns a bool indicating whether all the elements in the enumerable pass the filter, as long as there is at least one element.
        /// </summary>
        /// <typeparam name="T">enumerable item type</typeparam>
        /// <param name="enumerable">the enumerable to check</param>
        /// <param name="predicate">the predicate used to filter elements from the enumerable</param>
        /// <returns>True if at least one element exists in the enumerable, and every element passes the filter. Otherwise false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800")]
        public static bool AllAndNotEmpty<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            var enumerator = enumerable.GetEnumerator();
            if (enumerator.MoveNext())
            {
                T current = enumerator.Current;
                bool all = predicate(current);
                // Stops at the first element that fails the predicate, so later elements are never
                // evaluated.
                while (all && enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    all = predicate(current);
                }

                return all;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prepends an item to the enumeration.
        /// </summary>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="enumerable">The source enumeration.</param>
        /// <param name="item">The item to prepend.</param>
        /// <returns>An enumeration with item at the beginning and all items from the source after that.</returns>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> enumerable, T item)
        {
            // Lazy: the source is only enumerated when the result is iterated.
            yield return item;
            foreach (var t in enumerable)
            {
                yield return t;
            }
        }

        /// <summary>
        /// Appends an item to the enumeration.
        /// </summary>
        /// <typeparam name="T">The enumeration type.</typeparam>
        /// <param name="enumerable">The source enumeration.</param>
        /// <param name="item">The item to append.</param>
        /// <returns>An enumeration with the source items then item.</returns>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> enumerable, T item)
        {
            foreach (var t in enumerable)
            {
                yield return t;
            }
            // The item comes out only after the source is exhausted, so with an infinite source it
            // is never reached.
            yield return item;
        }

        /// <summary>
        /// Calls to this helper return the max value in an empty collection or the regular max
        /// value when the collection isn't.
        /// 
        /// Determines the maximum or returns the default value if the collection is empty.
        /// </summary>
        /// <typeparam name="T">Collection type.</typeparam>
        /// <param name="enumerable">Enumerable to analyze.</param>
        /// <param name="defaultValue">The default value is returned if the enumerable is empty.</param>
        /// <returns>Max or default value.</returns>
        public static T MaxOrDefault<T>(this IEnumerable<T> enumerable, T defaultValue)
        {
            // DefaultIfEmpty means Max sees one element instead of throwing on an empty sequence.
            return enumerable.DefaultIfEmpty(defaultValue).Max();
        }

        /// <summary>
        /// Calls to this helper return the max (using the default comparer) in an empty collection
        /// or the regular max value when the collection isn't.
        /// 
        /// Determines the maximum or returns the default value if the collection is empty.
        /// </summary>
        /// <typeparam name="TSource">Collection type.</typeparam>
        /// <typeparam name="TKey">Key type.</typeparam>
        /// <param name="source">Enumerable to analyze.</param>
        /// <param name="selector">Key selection function.</param>
        /// <returns>The element in the sequence that has the greatest key value, according to the default comparer for the key type.</returns>
        public static TSource MaxByOrDefault<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return MaxByOrDefault(source, selector, null);
        }

        /// <summary>
        /// Calls to this helper return the max in an empty collection or the regular max value when
        /// the collection isn't.
        /// 
        /// Determines the maximum or returns the default value if the collection is empty.
        /// </summary>
        /// <typeparam name="TSource">Collection type.</typeparam>
        /// <typeparam name="TKey">Key type.</typeparam>
        /// <param name="source">Enumerable to analyze.</param>
        /// <param name="selector">Key selection function.</param>
        /// <param name="comparer">The <code>IComparer</code> to compare keys. Uses the default comparer if this is null.</param>
        /// <returns>The element in the sequence that has the greatest key value, according to the selected comparer for the key type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", MessageId = "3#")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static TSource MaxByOrDefault<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (selector == null)
            {
                throw new ArgumentNullException(nameof(selector));
            }

            comparer = comparer ?? Comparer<TKey>.Default;
            TSource maxElement = default(TSource);
            TKey maxKey = default(TKey);
            bool hasMax = false;
            // The first element is always taken, so the starting default key is never compared.
            // The strict greater-than keeps the earliest element among equal keys. An empty source
            // returns default(TSource).
            foreach (var newElement in source)
            {
                TKey newKey = selector(newElement);
                if (!hasMax || comparer.Compare(newKey, maxKey) > 0)
                {
                    maxElement = newElement;
                    maxKey = newKey;
                    hasMax = true;
                }
            }
            return maxElement;
        }

        /// <summary>
        /// This method is to the min function as <c>MaxOrDefault</c> is to the max function.
        /// 
        /// Determines the minimum or returns the default value if the collection is empty.
        /// </summary>
        /// <typeparam name="T">Collection type.</typeparam>
        /// <param name="enumerable">Enumerable to analyze.</param>
        /// <param name="defaultValue">The default value is returned if the enumerable is empty.</param>
        /// <returns>Min or default value.</returns>
        public static T MinOrDefault<T>(this IEnumerable<T> enumerable, T defaultValue)
        {
            // DefaultIfEmpty means Min sees one element instead of throwing on an empty sequence.
            return enumerable.DefaultIfEmpty(defaultValue).Min();
        }

        /// <summary>
        /// Behaves like LINQ's SequenceEqual method but also works well with one or both of the 
        /// inputs being null.  If the two inputs are the same, this is true "two nulls" or
        /// referential identity.  If exactly one of the inputs is null, they aren't equal.
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="enumerableA">The left enumerable for comparison.</param>
        /// <param name="enumerableB">The right enumerable for comparison.</param>
        /// <returns>True if the enumerables are ordering agnostic the same, false otherwise.</returns>
        public static bool NullSafeSequenceEqual<T>(this IEnumerable<T> enumerableA, IEnumerable<T> enumerableB)
        {
            return NullSafeEnumerationEqual(enumerableA, enumerableB, false);
        }

        private static bool NullSafeEnumerationEqual<T>(this IEnumerable<T> enumerableA, IEnumerable<T> enumerableB, bool comparisonShouldBeOrderAgnostic)
        {
            // Two nulls, or the same instance, are equal without enumerating.
            if (ReferenceEquals(enumerableA, enumerableB))
            {
                return true;
            }
            if (enumerableB == null || enumerableA == null)
            {
                return false;
            }
            return comparisonShouldBeOrderAgnostic ? enumerableA.UnorderedEquals(enumerableB) : enumerableA.SequenceEqual(enumerableB);
        }

        /// <summary>
        /// Behaves like UnorderedEquals but also works well with one or both of the 
        /// inputs being null.  If the two inputs are the same, this is true "two nulls" or
        /// referential identity.  If exactly one of the inputs is null, they aren't equal.
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="enumerableA">The left enumerable for comparison.</param>
        /// <param name="enumerableB">The right enumerable for comparison.</param>
        /// <returns>True if the enumerables are ordering agnostic the same, false otherwise.</returns>
        public static bool NullSafeUnorderedEquals<T>(this IEnumerable<T> enumerableA, IEnumerable<T> enumerableB)
        {
            return NullSafeEnumerationEqual(enumerableA, enumerableB, true);
        }

        /// <summary>
        /// Determines if one collection contains all the same elements as the other collection - where
        /// the underlying collection only provides enumeration (so there is no random access - either
        /// because the underlying collection is naturally non-indexed (Like HashSet) or the random access
        /// cannot be guaranteed some how.  Index access of collections is useful sometimes, such as this
        /// case.)  This is polynomial in time order, but linear in space order
        /// and will be equal even if the collection is sorted in different directions or orders.  For
        /// example, ABCABC is equal to CBACBA in this case, but SequenceEqual would return false
        /// in that comparison.
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="enumerableA">The left enumerable for comparison.</param>
        /// <param name="enumerableB">The right enumerable for comparison.</param>
        /// <returns>True if the enumerables are ordering agnostic the same, false otherwise.</returns>
        public static bool UnorderedEquals<T>(this IEnumerable<T> enumerableA, IEnumerable<T> enumerableB)
        {
            return UnorderedEqualsCore(enumerableA, enumerableB, false);
        }

        /// <summary>
        /// Does the same thing as UnorderedEquals but uses reference equality in the comparer - useful
        /// for testing equal references
        /// </summary>
        /// <typeparam name="T">Element type.</typeparam>
        /// <param name="enumerableA">The left enumerable for comparison.</param>
        /// <param name="enumerableB">The right enumerable for comparison.</param>
        /// <returns>True if the enumerables are ordering agnostic the same with reference equality, false otherwise.</returns>
        public static bool UnorderedReferenceEquals<T>(this IEnumerable<T> enumerableA, IEnumerable<T> enumerableB)
        {
            return UnorderedEqualsCore(enumerableA, enumerableB, true);
        }

        /// <summary>
        /// Determines if one ordered enumerable equals another.  For each item in the first enumerable,
        /// this method first checks if both items are <see cref="Equals(Object)"/>.  If the items
        /// are both string, they are compared as strings. If the items are not <see cref="Equals(Object)"/>, the
        /// method then checks if both are IEnumerable. If they are, then OrderedDeepEquals is called
        /// recursively on the inner enumerables. Otherwise, the method returns false since the items
        /// are not IEnumerable. When two Enumerables are passed into the method, they are iterated
        /// over using while both enumerators can advance.  If one has more items at the end, or
        /// the Enumerables are different types, the method returns false.
        /// </summary>
        /// <param name="enumerableA">The left enumerable for comparison.</param>
        /// <param name="enumerableB">The right enumerable for comparison.</param>
        /// <returns>True if the enumerables are deep equal, false otherwise.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static bool OrderedDeepEquals(this IEnumerable enumerableA, IEnumerable enumerableB)
        {
            // Sequences of different runtime types are never equal, even when their items match.
            if (enumerableA.GetType() != enumerableB.GetType())
            {
                return false;
            }

            IEnumerator enumeratorA = enumerableA.GetEnumerator();
            IEnumerator enumeratorB = enumerableB.GetEnumerator();

            while (enumeratorA.MoveNext())
            {
                bool otherHasMoreElements = enumeratorB.MoveNext();
                if (!otherHasMoreElements)
                {
                    return false;
                }
                IEnumerable enumerableItemA = enumeratorA.Current as IEnumerable;
                IEnumerable enumerableItemB = enumeratorB.Current as IEnumerable;
                if (enumerableItemA != null && enumerableItemB != null)
                {
                    // Strings are IEnumerable too, so they are compared as whole values here
                    // rather than recursed into character by character.
                    if (enumerableItemA is string && enumerableItemB is string)
                    {
                        if ((string)enumerableItemA != (string)enumerableItemB)
                        {
                            return false;
                        }
                    }
                    else if (!enumerableItemA.OrderedDeepEquals(enumerableItemB))
                    {
                        return false;
                    }
                }
                else
                {
                    // Items that are not both enumerables are compared with Equals on A's item.
                    if (!enumeratorA.Current.Equals(enumeratorB.Current))
                    {
                        return false;
                    }
                }
            }

            // They are the same if B is now out of elements
            return !enumeratorB.MoveNext();
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private static bool UnorderedEqualsCore<T>(IEnumerable<T> enumerableA, IEnumerable<T> enumerableB, bool referenceEquals)
        {
            Verifier.VerifyArgumentIsNotNull(enumerableA, nameof(enumerableA));
            Verifier.VerifyArgumentIsNotNull(enumerableB, nameof(enumerableB));

            // Different counts rule out equality before any dictionary work. Both sources are read
            // again afterwards, so they must give the same items each time.
            if (enumerableA.Count() != enumerableB.Count())
            {
                return false;
            }

            var frequencies = referenceEquals ? new Dictionary<T, int>(new ReferenceEqualityComparer<T>()) : new Dictionary<T, int>();

            // Counts each item in A, then B decrements those counts. For example, ABCABC against
            // CBACBA gives counts A:2, B:2, C:2, and all of them reach 0.
            foreach (var item in enumerableA)
            {
                int frequency;

                frequencies.TryGetValue(item, out frequency);

                frequencies[item] = frequency + 1;
            }

            foreach (var item in enumerableB)
            {
                int frequency;

                // A missing key leaves frequency at 0, which also covers B holding an item more
                // times than A does.
                frequencies.TryGetValue(item, out frequency);

                // this means that it's in B but not in A
                if (frequency == 0)
                {
                    return false;
                }

                frequencies[item] = frequency - 1;
            }

            // this takes care of finding values with non-zero counts - if there were any, A has some items that B doesn't
            return frequencies.Values.All(frequency => frequency == 0);
        }

        /// <summary>
        /// Equal references always give equal hashes, so using the object's own GetHashCode stays
        /// consistent with reference equality.
        /// </summary>
        private sealed class ReferenceEqualityComparer<T> : IEqualityComparer<T>
        {
            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return obj.GetHashCode();
            }
        }

        private sealed class SplitStatus<T>
        {
            public T Previous { get; set; }

            public IEnumerator<T> Enumerator { get; private set; }

            public Func<T, T, bool> ShouldSplit { get; private set; }

            public bool Done { get; set; }

            /// <summary>
            /// Expects an enumerator already positioned on its first element. That element seeds
            /// Previous.
            /// </summary>
            public SplitStatus(IEnumerator<T> enumerator, Func<T, T, bool> shouldSplit)
            {
                Previous = enumerator.Current;
                Enumerator = enumerator;
                ShouldSplit = shouldSplit;
                Done = false;
            }
        }
    }
}
