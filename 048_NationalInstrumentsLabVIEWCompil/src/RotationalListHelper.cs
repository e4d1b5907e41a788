using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace NationalInstruments.LabVIEW.Compiler
{
	/// <summary>
	/// List helper class.
	/// </summary>
	public static class RotationalListHelper
	{
		#region Shared methods
		/// <summary>
		/// Searches for an element in one list, and checks whether lists would be equal if
		/// they were ordered to begin with said element
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public static bool RotationallyEqual<T>(this List<T> list1, List<T> list2)
		{
			//First, if either list is null, not equal
			if (list1 == null)
				return list2 == null;
			// Two null lists are equal; only one null is not.
			if (list2 == null)
				return false;

			//Next, ensure that list counts are equal
			int listCount = list1.Count;
			if (list2.Count != listCount)
				return false;

			//Don't need to worry about comparing empty lists
			if (listCount == 0)
				return true;

			//Next, get the offset.  Start by seeing if the first element of List2 can
			//be found in List 1
			T firstElement = list2[0];
			// Only the rotation that starts at the first occurrence of list2[0] is checked.
			int rotationOffset = list1.IndexOf(firstElement);
			if (rotationOffset < 0)
				return false;

			//Now, check that every item in list 2 matches every item 'equal to, or after'
			//this item in list 1
			int item;
			int count;
			// Example: list1 {a,b,c,d} and list2 {c,d,a,b} give offset 2. This compares
			// list1[2..3] with list2[0..1].
			for (item = rotationOffset, count = 0; item < listCount; item++, count++)
			{
				T testItem = list2[count];
				// A null element in list2 throws here.
				if (!testItem.Equals(list1[item]))
					return false;
			}

			//If rotationOffset is 0, there are no more elements in list 1, and item matching is complete
			if (rotationOffset > 0)
			{
				// Continuing the example, list1[1] and list1[0] are compared with list2[3] and
				// list2[2], walking backwards.
				int startIndex = (rotationOffset - 1);
				int endingIndex = (listCount - 1);
				for (int index = startIndex; index >= 0; index--, endingIndex--)
				{
					if (!list2[endingIndex].Equals(list1[index]))
						return false;
				}
			}

			//If completely through two loops, the lists must match.
			return true;
		}

		/// <summary>
		/// Returns a string of the list, starting from the specified item.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public static string RotationalToString<T>(this List<T> list, T firstElement)
		{
			//Index of the first element.
			int index = (list == null) ? -1 : list.IndexOf(firstElement);
			// A null list or a missing element both throw ArgumentOutOfRangeException.
			if (index < 0)
				throw new ArgumentOutOfRangeException("firstElement", "Element is not found in the given list.  Cannot ToString() the list from an invalid starting item.");

			//Quickly ToString() the input list.
			StringBuilder sb = new StringBuilder();
			sb.Append("{");

			int count = list.Count;
			// Prints from index to the end, then wraps to the start. Example: {a,b,c} from b gives
			// "{b, c, a}".
			for (int i = index; i < count; i++)
			{
				sb.Append(list[i].ToString());
				sb.Append(", ");
			}

			for (int i = 0; i < index; i++)
			{
				sb.Append(list[i].ToString());
				sb.Append(", ");
			}
			// Removes the last ", ". The list is never empty here, because the element was found.
			sb.Length -= 2;

			sb.Append("}");
			return sb.ToString();
		}
		#endregion
	}
}
