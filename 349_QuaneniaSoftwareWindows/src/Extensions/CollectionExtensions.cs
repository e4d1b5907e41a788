using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Extensions {

	/// <summary>
	/// Provides extension methods for collections.
	/// </summary>
	public static class CollectionExtensions {

		/// <summary>
		/// Removes every item that matches a predicate from a list.
		/// </summary>
		/// <typeparam name="T">The type of the items.</typeparam>
		/// <param name="list">The list to remove items from.</param>
		/// <param name="match">The predicate that selects the items to remove.</param>
		/// <returns>The number of items removed.</returns>
		public static int RemoveAll<T>(this IList<T> list, Predicate<T> match) {
			if (list == null)
				throw new ArgumentNullException(nameof(list));
			if (match == null)
				throw new ArgumentNullException(nameof(match));

			// Backwards, so removing an item does not shift the ones still to be tested
			int count = 0;
			for (int index = list.Count - 1; index >= 0; index--) {
				if (match(list[index])) {
					list.RemoveAt(index);
					count++;
				}
			}
			return count;
		}
	}
}
