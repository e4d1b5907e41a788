using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// IComparer custom implementation that is used to compare two QualifiedNames based on their
	/// LastIdentifier.QualifiedNames are used to sort debuggingItems
	/// </summary>
	internal sealed class QualifiedNameLastIdentifierComparer : IComparer<object>
	{
		/// <summary>
		/// Compares two objects
		/// </summary>
		/// <param name="x">The first object being compared. Should be a QualifiedName</param>
		/// <param name="y">The second object being compared. Should be a QualifiedName</param>
		/// <returns>A negative number if x is less than y, a positive number if x is greater than y, and 0 if they are equal.</returns>
		public int Compare(object x, object y)
		{
			// Equal references, including both null, compare as equal; a null sorts before any
			// non-null value.
			if (x == y)
				return 0;

			if (x == null)
				return -1;

			if (y == null)
				return 1;

			// Non-null arguments that are not QualifiedName throw InvalidCastException.
			var xQN = (QualifiedName)x;
			var yQN = (QualifiedName)y;

			// Only the last part is compared, so names differing only in earlier parts compare as
			// equal.
			return xQN.Last.CompareTo(yQN.Last);
		}
	}
}
