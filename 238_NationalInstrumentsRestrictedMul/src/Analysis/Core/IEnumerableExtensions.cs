using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	/// Extensions for IEnumerable instances.
	public static class IEnumerableExtensions
	{
		/// Whether the enumeration contains no elements.
		public static bool IsEmpty<T>(
			this IEnumerable<T> source)
		{
			// Looks at most at the first element.
			return !source.Any(elt => true);
		}

		/// <summary>
		/// Determines the maximum. If the collection is empty, a default value is used.
		/// </summary>
		/// <typeparam name="T">The type of the elements in the collection</typeparam>
		/// <param name="source">The enumeration.</param>
		/// <param name="defaultValue">The default value to be used if the enumeration is empty.</param>
		/// <returns>Either the maximum item in the enumeration, if it exist, or the default value,
		/// if the enumeration is empty.</returns>
		public static T Max<T>(this IEnumerable<T> source, T defaultValue)
		{
			// Enumerates the source twice, once for the check and once for the result, so the
			// source must be re-enumerable. The default is used only when the source is empty,
			// even if it would be larger or smaller than the elements.
			if (source.IsEmpty())
			{
				return defaultValue;
			}
			return source.Max();
		}

		/// <summary>
		/// Determines the minimum. If the collection is empty, a default value is used.
		/// </summary>
		/// <typeparam name="T">The type of the elements in the collection</typeparam>
		/// <param name="source">The enumeration.</param>
		/// <param name="defaultValue">The default value to be used if the enumeration is empty.</param>
		/// <returns>Either the minimum item in the enumeration, if it exist, or the default value,
		/// if the enumeration is empty.</returns>
		public static T Min<T>(this IEnumerable<T> source, T defaultValue)
		{
			if (source.IsEmpty())
			{
				return defaultValue;
			}
			// Enumerable.Min and Max compare with Comparer<T>.Default, so T must be comparable.
			return source.Min();
		}
	}
}
