using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// An item that provides a <see cref="Refresh"/> method that is called when items are
	/// potentially removed from a collection.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ImplicitRefreshItem
	{
		/// <summary>
		/// Called when items are removed from the collection, instructing items to check for
		/// internal state changes.
		/// </summary>
		public abstract void Refresh();
	}
}
