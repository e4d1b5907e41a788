using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Controls.Tables.Model
{
	/// <summary>Defines a generic set of data to be virtualized.</summary>
	public interface IVirtualizedItemsProvider<out T>
	{
		/// <summary>Gets the number of objects in the collection.</summary>
		int Count
		{ get; }

		/// <summary>Gets the items from the specified range.</summary>
		/// <param name="range">The rows to get.</param>
		/// <returns>The requested items.</returns>
		IReadOnlyList<T> GetItems(DataRowRange range);
	}
}
