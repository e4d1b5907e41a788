using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.Rendering
{

	/// <summary>
	/// Represents a collection of <see cref="PlotRenderer "/>s
	/// </summary>
	public class PlotRendererCollection : NotifyingCollection<PlotRenderer>
	{
		/// <summary>
		/// Initializes a new instance of <see cref="PlotRendererCollection "/>.
		/// </summary>
		public PlotRendererCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotRendererCollection "/> containing the given items.
		/// </summary>
		/// <param name="items">The items to add.</param>
		public PlotRendererCollection(IEnumerable<PlotRenderer> items)
			: base(items)
		{
		}

		#region Protected Methods
		/// <summary>
		/// Called by base class <see cref="NotifyingCollection{T}" />  when the contents of the collection changes.
		/// </summary>
		/// <param name="index">The starting index for the items to change.</param>
		/// <param name="removeCount">The number of items to remove.</param>
		/// <param name="newItems">The new items to insert.</param>
		/// <returns>True if the collection changed; false otherwise.</returns>
		protected override bool ChangeItemsCore(int index, int removeCount, PlotRenderer[] newItems)
		{
			// Rejects null renderers on every insert path before the base collection changes.
			newItems.NoNullNewItems();
			return base.ChangeItemsCore(index, removeCount, newItems);
		}
		#endregion

		/// <summary>
		/// Creates a new instance of the PlotRendererCollection class.
		/// </summary>
		/// <returns>The new Freezable.</returns>
		protected override Freezable CreateInstanceCore()
		{
			// Freezable cloning creates the empty copy here; the items are copied by the base
			// clone methods.
			return new PlotRendererCollection();
		}
	}
}
