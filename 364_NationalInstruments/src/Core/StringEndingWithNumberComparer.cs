using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides a comparer to compare two strings and generate a positive integer value if the first string
	/// is greater than the second one, and a negative integer value if the first string is smaller than the other.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class StringEndingWithNumberComparer : IComparer<string>, IComparer
	{
		/// <summary>
		/// Shared singletons. The direction is fixed at construction, so a single instance can
		/// serve every sort.
		/// </summary>
		private readonly static StringEndingWithNumberComparer _ascendingComparer = new StringEndingWithNumberComparer(true);

		private readonly static StringEndingWithNumberComparer _descendingComparer = new StringEndingWithNumberComparer(false);

		/// <summary>
		/// The capture group keeps the trailing digits in the Split result. "Channel12" -&gt;
		/// ["Channel", "12", ""], while "Channel" -&gt; ["Channel"].
		/// </summary>
		private static readonly Regex _regex = new Regex("(\\d+)$", RegexOptions.Compiled);

		private bool _ascending;

		private StringEndingWithNumberComparer(bool ascending)
		{
			this._ascending = ascending;
		}

		public static StringEndingWithNumberComparer Ascending
		{
			get { return _ascendingComparer; }
		}

		public static StringEndingWithNumberComparer Descending
		{
			get { return _descendingComparer; }
		}

		#region IComparer Members

		/// <summary>
		/// Compares two strings.
		/// </summary>
		/// <param name="x">
		/// An instance of string, which is the same with y.
		/// </param>
		/// <param name="y">
		/// An instance of string, which is the same with x.
		/// </param>
		/// <returns>
		/// A positive integer value if x is greater than y, and a negative integer value if x is smaller than y.
		/// </returns>
		/// <exception cref="T:System.ArgumentException">
		/// 	<paramref name="x"/> and <paramref name="y"/> are not of the same type.
		/// </exception>
		public int Compare(string x, string y)
		{
			// In Descending mode the operands are swapped, so nulls sort first when ascending and
			// last when descending.
			int result = 0;

			//in ascending order, the smallest is null
			string x1 = this._ascending ? x : y;
			//in ascending order, the smallest is null
			string y1 = this._ascending ? y : x;

			if ((x == null) && (y == null))
			{
				result = 0;
			}
			else if (x1 == null)
			{
				result = -1; //x1 < y1
			}
			else if (y1 == null)
			{
				result = 1; //x1 > y1
			}
			else
			{
				string[] x1Letters = _regex.Split(x1);
				string[] y1Letters = _regex.Split(y1);

				if ((x1Letters.Length > 1) && (y1Letters.Length > 1))
				{
					int x1Number = 0;
					// TryParse fails for digit runs that are too large for an int; those are
					// treated as 0.
					if (!int.TryParse(x1Letters[1], out x1Number))
					{
						x1Number = 0;
					}
					int y1Number = 0;
					if (!int.TryParse(y1Letters[1], out y1Number))
					{
						y1Number = 0;
					}

					// The text before the number decides first, and the numbers only break ties.
					// "Ch2" < "Ch10", but "Ab9" < "Ch1".
					result = string.Compare(x1Letters[0], y1Letters[0], System.StringComparison.CurrentCulture);
					if (result == 0)
					{
						// Both numbers are between 0 and int.MaxValue, so this difference cannot
						// overflow.
						result = x1Number - y1Number;
					}
				}
				else
				{
					// If only one string ends in digits, a plain culture comparison is used, so
					// "Ch10" and "Ch" compare as text.
					result = string.Compare(x1, y1, System.StringComparison.CurrentCulture);
				}
			}

			return result;
		}

		/// <summary>
		/// Compares two objects.
		/// </summary>
		/// <param name="x">
		/// An instance of string, which is the same with y.
		/// </param>
		/// <param name="y">
		/// An instance of string, which is the same with x.
		/// </param>
		/// <returns>
		/// A positive integer value if x is greater than y, and a negative integer value if x is smaller than y.
		/// </returns>
		public int Compare(object x, object y)
		{
			// Values that are not strings become null and sort like null strings.
			return this.Compare(x as string, y as string);
		}

		#endregion
	}
}
