using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides a set of <see langword="static"/> enumerable sequence building extension methods.
	/// </summary>
	/// <remarks>
	/// This class is never instantiated.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Returns an empty array of this type.
		/// </summary>
		/// <typeparam name="T">The type of the items of the array.</typeparam>
		/// <returns>An empty array of type <typeparamref name="T"/>.</returns>
		/// <remarks>
		/// The empty array is cached to avoid GC pressure.
		/// </remarks>
		public static T[] EmptyArray<T>() => EmptyArrayProvider<T>.Array;

		/// <summary>
		/// Determines whether an array contains no items.
		/// </summary>
		/// <typeparam name="T">The type of the items of the array.</typeparam>
		/// <param name="array">An array.</param>
		/// <returns><see langword="true"/> if the array contains no items; otherwise, <see langword="false"/>.</returns>
		public static bool IsEmpty<T>(this T[] array) => array.Length == 0;

		/// <summary>
		/// Determines whether a collection contains no items.
		/// </summary>
		/// <typeparam name="T">The type of the items of the collection.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <returns><see langword="true"/> if the collection contains no items; otherwise, <see langword="false"/>.</returns>
		public static bool IsEmpty<T>(this IEnumerable<T> collection) => (collection is ICollection<T> count) ? (count.Count == 0) : !collection.Any();

		/// <summary>
		/// Determines whether a collection contains no items.
		/// </summary>
		/// <param name="collection">A collection.</param>
		/// <returns><see langword="true"/> if the collection contains no items; otherwise, <see langword="false"/>.</returns>
		public static bool IsEmpty(this IEnumerable collection) => (collection is ICollection count) ? (count.Count == 0) : !collection.Cast<object>().Any();

		/// <summary>
		/// Returns a new enumerable collection proxy that only contains the non-<see langword="null" /> elements from the original.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <returns>An sequence that contains only the non-<see langword="null"/> elements from <paramref name="collection"/>.</returns>
		public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> collection) where T : class => collection.Where(element => element != null);

		/// <summary>
		/// <b>Legacy</b>
		///
		/// Executes an action on every item in a collection. If the collection is null, it will be treated as empty.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		[Obsolete("Use SafeForEach.", true)]
		public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action) => SafeForEach(collection, action);

		/// <summary>
		/// <b>Legacy</b>
		///
		/// Executes an action on every item in a collection. If the collection is null, it will be treated as empty.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		[Obsolete("Use SafeForEach.", true)]
		public static void ForEach<T>(this IEnumerable collection, Action<T> action) => SafeForEach(collection, action);

		/// <summary>
		/// <b>Legacy</b>
		///
		/// Executes an action on every item in a collection. If the collection is null, it will be treated as empty.
		/// </summary>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		[Obsolete("Use SafeForEach.", true)]
		public static void ForEach(this IEnumerable collection, Action<object> action) => SafeForEach(collection, action);

		/// <summary>
		/// Executes an action on every item in a collection. If the collection is null, it will be treated as empty.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		public static void SafeForEach<T>(this IEnumerable<T> collection, Action<T> action)
		{
			// A null collection is skipped, but a null action throws only once there is at least
			// one item.
			if (collection != null)
			{
				// The action runs during enumeration, so an action that modifies the collection
				// may make the enumerator throw.
				foreach (var item in collection)
				{
					action(item);
				}
			}
		}

		/// <summary>
		/// Executes an action on every item in a collection. If the collection is <see langword="null"/>, it will be treated as empty.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		public static void SafeForEach<T>(this IEnumerable collection, Action<T> action)
		{
			// Checked here as well as in the typed overload because Cast would throw on a null
			// source before that check is reached.
			if (collection != null)
			{
				// Cast throws InvalidCastException at the first item that is not a T, after the
				// action has already run on earlier items.
				collection.Cast<T>().SafeForEach(action);
			}
		}

		/// <summary>
		/// Executes an action on every item in a collection. If the collection is <see langword="null"/>, it will be treated as empty.
		/// </summary>
		/// <param name="collection">A collection.</param>
		/// <param name="action">An action to execute.</param>
		public static void SafeForEach(this IEnumerable collection, Action<object> action) => collection.SafeForEach<object>(action);

		/// <summary>
		/// Returns this collection as an <see cref="IList{T}"/> implementation. If the collection is not list, a new list is created from it.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <returns>A collection represented as a <see cref="IList{T}"/>.</returns>
		public static IList<T> SafeAsList<T>(this IEnumerable<T> collection)
		{
			// Unlike the other Safe methods, null is passed through rather than turned into an
			// empty list.
			if (collection == null)
			{
				return null;
			}

			// An existing list is returned as is, not copied, so later changes through either
			// reference are shared.
			return collection as IList<T> ?? collection.ToList();
		}

		/// <summary>
		/// Returns the index of the first item in a collection that satisfies a condition.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="condition">A comparison to perform to find the item.</param>
		/// <returns>
		/// The index of the matching item, or <c>-1</c> if no matching item is found.
		/// </returns>
		/// <remarks>
		/// The collection is searched from the least to highest index.
		/// </remarks>
		public static int IndexOf<T>(this IEnumerable<T> collection, Func<T, bool> condition)
		{
			// The index counts enumeration order, which matches list positions only for ordered
			// collections.
			int index = 0;

			// A null collection throws here; there is no null guard as in SafeForEach.
			foreach (T item in collection)
			{
				if (condition(item))
				{
					return index;
				}

				index++;
			}

			// Returned both for an empty collection and when no item matches.
			return -1;
		}

		/// <summary>
		/// Returns the index of the first matching element in a collection.
		/// </summary>
		/// <typeparam name="T">The type of collection items.</typeparam>
		/// <param name="collection">A collection.</param>
		/// <param name="value">A <typeparamref name="T"/> object to locate in the collection, or null.</param>
		/// <returns>
		/// The index of a matching element, if found; otherwise, -1.
		/// </returns>
		public static int IndexOf<T>(this IEnumerable<T> collection, T value) =>
			collection.IndexOf(item => EqualityComparer<T>.Default.Equals(item, value));

		/// <summary>
		/// Returns the index of the first item in an untyped collection that satisfies a condition.
		/// </summary>
		/// <param name="collection">A collection.</param>
		/// <param name="condition">A comparison to perform to find the item.</param>
		/// <returns>
		/// The index of the matching item, or <c>-1</c> if no matching item is found.
		/// </returns>
		/// <remarks>
		/// The collection is searched from the least to highest index.
		/// </remarks>
		public static int IndexOf(this IEnumerable collection, Func<object, bool> condition) => collection.Cast<object>().IndexOf(condition);

		/// <summary>
		/// Returns the index of the first matching element in an untyped collection.
		/// </summary>
		/// <param name="collection">A collection.</param>
		/// <param name="value">An <see cref="object"/> to locate in the collection, or null.</param>
		/// <returns>
		/// The index of a matching element, if found; otherwise, -1.
		/// </returns>
		public static int IndexOf(this IEnumerable collection, object value) => collection.Cast<object>().IndexOf(value);

		/// <summary>
		/// Returns the item at the specified index, if the specified index is valid.
		/// </summary>
		/// <typeparam name="T">The type of the items of the collection.</typeparam>
		/// <param name="list">A list. This method has no effect if the list is <see langword="null"/>.</param>
		/// <param name="index">The index in the list of the item to get.</param>
		/// <param name="value">
		/// The retrieved item if it exists, or its default value.
		/// This method has no effect if the list is <see langword="null"/>.
		/// </param>
		/// <returns><see langword="false"/> if the list is <see langword="null"/> or <paramref name="index"/> is invalid; otherwise, <see langword="true"/>.</returns>
		public static bool TryGetItem<T>(this IList<T> list, int index, out T value)
		{
			// Performing a single unsigned comparison covers both index < 0 and index >= list.Count.
			bool isValid = list != null && unchecked((uint)index < (uint)list.Count);
			// The indexer is read only after the bounds check, so an invalid index returns
			// default(T) instead of throwing. A null list likewise returns default(T) and false.
			value = isValid ? list[index] : default(T);

			// For a reference T, true with a null value means the stored item itself is null.
			return isValid;
		}

		/// <summary>
		/// Replaces the specified index in a list with a new item. Adds the item or removes the index instead if necessary.
		/// </summary>
		/// <typeparam name="T">The type of the items of the list.</typeparam>
		/// <param name="list">A list, cannot be <see langword="null"/>.</param>
		/// <param name="index">The index in the list to set the item at.</param>
		/// <param name="newItem">
		/// The new item to set, or <see langword="null"/> to remove the index instead.
		/// </param>
		/// <remarks>
		/// If <paramref name="newItem"/> is specified and the index is valid, its value is changed.
		/// If <paramref name="newItem"/> is specified and the index is invalid, the item is added to the end of the list.
		/// If <paramref name="newItem"/> is <see langword="null"/> and the index is valid, the index is removed from the list.
		/// If <paramref name="newItem"/> is <see langword="null"/> and the index is invalid, no action is taken.
		/// </remarks>
		public static void UpdateItem<T>(this IList<T> list, int index, T newItem) where T : class
		{
			// Null stands for "remove", so a null item can never be stored through this method.
			bool hasNewItem = newItem != null;
			// A single unsigned comparison covers both index < 0 and index >= list.Count.
			bool isValidIndex = unchecked((uint)index < (uint)list.Count);

			if (hasNewItem && isValidIndex)
			{
				list[index] = newItem;
			}
			else if (hasNewItem)
			{
				// The item is appended at the end, not at index; with Count 3 and index 7 it lands
				// at index 3.
				list.Add(newItem);
			}
			else if (isValidIndex)
			{
				// Removing shifts later items down by one, so indices held by callers past this
				// point change.
				list.RemoveAt(index);
			}
		}

		/// <summary>
		/// Retrieves the next index value in an index collection, skipping values below a minimum.
		/// </summary>
		/// <param name="indices">A collection of indices.</param>
		/// <param name="index">
		/// On input, the previous index in the collection to retrieve the index value of.
		/// Use <c>-1</c> to begin retrieving index values from the start of an array.
		/// On output, future calls to this method can pass this value back to retrieve the next value.
		/// </param>
		/// <param name="minimumIndex">
		/// The lowest index value to return; smaller values in the collection are skipped.
		/// This value can be left unspecified if no values need to be skipped.
		/// </param>
		/// <returns>
		/// <para>The retrieved index value, or <c>-1</c> if the end of the collection has been reached.</para>
		///
		/// <para>The behavior of calls to this method is undefined after retrieving a <c>-1</c>.</para>
		/// </returns>
		public static int GetNextIndexValue(this IList<int> indices, ref int index, int minimumIndex = -1)
		{
			// Pre-increment moves past the previous index before reading; starting at -1 reads
			// element 0 first. The short-circuit test stops the read once index reaches Count.
			while (++index < indices.Count && indices[index] < minimumIndex)
			{
			}

			// After the end, index is left at Count or higher, so calling again keeps returning -1
			// unless the value was changed.
			if (index >= indices.Count)
			{
				return -1;
			}
			else
			{
				// Indices below minimumIndex were skipped; for {1, 4, 9}, index -1 and minimum 3
				// yield 4 and leave index at 1.
				return indices[index];
			}
		}

		/// <summary>
		/// Disposes of all items in a collection.
		/// </summary>
		/// <typeparam name="T">A type that allows disposal of its instances.</typeparam>
		/// <param name="collection">A collection of disposable objects. This method has no effect if the collection is <see langword="null"/>.</param>
		public static void DisposeAll<T>(this IEnumerable<T> collection) where T : IDisposable
		{
			// A null collection does nothing; a null item throws and leaves later items
			// undisposed.
			if (collection != null)
			{
				foreach (T item in collection)
				{
					// If one Dispose throws, the remaining items are not disposed.
					item.Dispose();
				}
			}
		}

		/// <summary>
		/// Adds a set of items to a collection.
		/// </summary>
		/// <typeparam name="T">A type of collection items.</typeparam>
		/// <param name="collection">The collection to add the items to.</param>
		/// <param name="items">A collection of items to add.</param>
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items) => items.SafeForEach(collection.Add);

		/// <summary>
		/// Removes a range of items from the specified position in <see cref="IList"/>.
		/// </summary>
		/// <param name="list">A list of items.</param>
		/// <param name="index">The zero-based index of the item in the list to start removing from.</param>
		/// <param name="count">The number of items to remove.</param>
		public static void RemoveRange(this IList list, int index, int count)
		{
			// Only the count is compared with Count; index is not checked, so any request with
			// count equal to Count clears the whole list.
			if (count == list.Count)
			{
				// A single Clear replaces Count separate RemoveAt calls.
				list.Clear();
				// Returning here skips the per-item loop below.
				return;
			}

			// Iterate downwards so that removing an item does not shift the indices still to be removed.
			for (int currIndex = index + count; currIndex > index; currIndex--)
			{
				// With index 2 and count 3, removes positions 4, 3 and 2 in that order.
				list.RemoveAt(currIndex - 1);
			}
		}

		/// <summary>
		/// <b>Legacy</b>
		///
		/// Creates a collection wraps an item from a set of iterations.
		/// </summary>
		/// <typeparam name="T">The item type.</typeparam>
		/// <param name="initial">The initial item in the collection.</param>
		/// <param name="iterate">A function that retrieves the next item in the collection.</param>
		/// <param name="condition">A function that determines when to stop returning items from the collection.</param>
		/// <returns>
		/// A collection whose count is based on iterating the collection using <paramref name="iterate"/>, starting from
		/// <paramref name="initial"/>, until <paramref name="condition"/> indicates the collection has ended.
		/// </returns>
		/// <remarks>
		/// If <paramref name="condition"/> is initially false, the returned collection will be empty.
		/// </remarks>
		[Obsolete("This method is being removed in the next platform iteration of Common.", true)]
		public static IEnumerable<T> Generate<T>(T initial, Func<T, T> iterate, Func<T, bool> condition)
		{
			// Items are produced lazily; condition and iterate run only while the sequence is
			// enumerated.
			T item = initial;

			// The condition is tested before each item, including the initial one.
			while (condition(item))
			{
				yield return item;
				// iterate runs after the caller asks for the next item, not when the current one
				// is yielded.
				item = iterate(item);
			}
		}

		/// <summary>
		/// <b>Legacy</b>
		///
		/// Creates a collection wraps an item from a set of iterations.
		/// </summary>
		/// <typeparam name="T">The item type.</typeparam>
		/// <param name="initial">The initial item in the collection.</param>
		/// <param name="iterate">A function that retrieves the next item in the collection.</param>
		/// <returns>
		/// A collection whose count is based on iterating the collection using <paramref name="iterate"/>, starting from
		/// <paramref name="initial"/>, until the call to <paramref name="iterate"/> returns <see langword="null"/>.
		/// </returns>
		[Obsolete("This method is being removed in the next platform iteration of Common.", true)]
		public static IEnumerable<T> GenerateUntilNull<T>(T initial, Func<T, T> iterate) where T : class => Generate(initial, iterate, item => item != null);

		/// <summary>
		/// Creates a collection containing only a single item.
		/// </summary>
		/// <typeparam name="T">The item type.</typeparam>
		/// <param name="item">The item contained in the result collection.</param>
		/// <returns>A collection containing only a single item.</returns>
		public static IEnumerable<T> MakeEnumerable<T>(this T item)
		{
			// The item is yielded even when it is null, so the sequence always holds exactly one
			// element.
			yield return item;
		}

		/// <summary>
		/// Returns a wrapper around the given collection that is compatible with a C# <c>foreach</c> statement.
		/// If the collection is <see langword="null"/>, the wrapper is empty.
		/// </summary>
		/// <typeparam name="T">The iteration item type.</typeparam>
		/// <param name="collection">The collection to wrap.</param>
		/// <returns>The wrapped collection, which the caller should use instead of the raw collection.</returns>
		public static IEnumerable<T> WrapEnumerable<T>(this IEnumerable<T> collection)
		{
			// Because this is an iterator, the null check runs on first enumeration, not at the
			// call.
			if (collection != null)
			{
				// The using block disposes the source enumerator even if the caller stops early.
				using (IEnumerator<T> enumerator = collection.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						// Yielding through a new iterator keeps callers from casting the result
						// back to the original collection type.
						yield return enumerator.Current;
					}
				}
			}
		}

		/// <summary>
		/// Wraps a list in a read-only <see cref="ReadOnlyCollection{T}"/> to prevent its contents from being modified.
		/// </summary>
		/// <typeparam name="T">The type of the items of the list.</typeparam>
		/// <param name="list">A list. Cannot be <see langword="null"/>.</param>
		/// <returns>A read-only wrapper around the list.</returns>
		/// <remarks>If the list is already a <see cref="ReadOnlyCollection{T}"/>, it is returned as is.</remarks>
		public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IList<T> list) => list as ReadOnlyCollection<T> ?? new ReadOnlyCollection<T>(list);

		/// <summary>
		/// A type that provides a cached empty array instance.
		/// </summary>
		/// <typeparam name="T">The type of the items of the array.</typeparam>
		private static class EmptyArrayProvider<T>
		{
			/// <summary>
			/// An empty array.
			/// </summary>
			/// <seealso cref="EnumerableExtensions.EmptyArray{T}"/>
			public static readonly T[] Array = new T[0];
		}
	}
}
