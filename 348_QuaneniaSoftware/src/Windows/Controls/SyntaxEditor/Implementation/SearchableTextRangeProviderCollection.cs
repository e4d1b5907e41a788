using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Indicates a collection of <see cref="QuaneniaSoftware.Text.ITextRangeProvider"/> objects that can be queried quickly with a binary search algorithm.
	/// </summary>
	/// <typeparam name="T">The type of items contained in the collection.</typeparam>
	internal class SearchableTextRangeProviderCollection<T> : List<T> where T : class, QuaneniaSoftware.Text.ITextRangeProvider {

		/// <summary>
		/// Searches the entire sorted <see cref="SearchableTextRangeProviderCollection{T}"/> for an offset using the default comparer and returns the zero-based index of the item.
		/// </summary>
		/// <param name="value">An offset.</param>
		/// <returns>
		/// The zero-based index of an item whose TextRange contains <paramref name="value"/>,
		/// or a negative number which is the bitwise complement of
		/// the index of the first element that is larger than <paramref name="value"/>.
		/// If <paramref name="value"/> is less than the first item, this operation returns -1.
		/// </returns>
		public int BinarySearch(int value) {
			// NOTE: I could not get the base.BinarySearch call to work properly since my hit testing logic is slightly different
			//       For example, if the offset is 20, it should match a TextRange of 5-20 instead of looking for an exact match for 20

			int min = 0;
			// The items must be sorted by offset and must not overlap for the halving to be valid.
			// An empty collection skips the loop and returns -1.
			int max = this.Count - 1;
			while (min <= max) {
				// Test middle item
				int mid = (min + max) / 2;
				if (base[mid].TextRange.Contains(value))
					return mid;

				// Adjust the boundries and try again
				if (base[mid].TextRange.EndOffset > value)
					max = mid - 1;
				else
					min = mid + 1;
			}

			// Since logic is different, we must perform one additional check to be sure...
			if (max >= 0) {
				// For example, with ranges 0-10 and 15-20 and a value of 12, the loop ends with
				// max 0, and 10 is not greater than 12, so this returns ~1, which is -2.
				if (base[max].TextRange.EndOffset > value)
					return ~max;
				else
					return ~(max + 1);
			}

			// Hit testing failed
			return -1;
		}

	}
}
