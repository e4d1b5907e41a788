using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a collection of <see cref="TintGroup"/> objects.
	/// </summary>
	public class TintGroupCollection : DeferrableObservableCollection<TintGroup>
	{

		/// <summary>
		/// Adds the elements of the specified collection with the specified tint color to the end of the <see cref="TintGroupCollection"/>. 
		/// </summary>
		/// <param name="names">The group names.</param>
		/// <param name="tintColor">The <see cref="System.Windows.Media.Color"/> to use when tinting.</param>
		public void AddRange(IEnumerable<string> names, System.Windows.Media.Color tintColor)
		{
			// A null sequence adds nothing; each name gets a new group sharing the colour, and a
			// null name yields a group that never matches.
			if (names != null)
				AddRange(names.Select(n => new TintGroup(n, tintColor)));
		}

	}
}
