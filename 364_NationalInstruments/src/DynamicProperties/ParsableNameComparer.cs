using System;
using System.Collections.Generic;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// String comparer for a parsable's name
	/// </summary>
	public class ParsableNameComparer : IComparer<IParsable>
	{
		/// <summary>
		/// Singleton instance
		/// </summary>
		public static readonly ParsableNameComparer Instance = new ParsableNameComparer();
		
		/// <inheritdoc />
		public int Compare(IParsable x, IParsable y)
		{
			// Ordinal comparison of the names' string forms, so the order is culture-independent
			// and case-sensitive; null arguments are not handled.
			return String.Compare(x.Name.ToString(), y.Name.ToString(), StringComparison.Ordinal);
		}
	}
}
