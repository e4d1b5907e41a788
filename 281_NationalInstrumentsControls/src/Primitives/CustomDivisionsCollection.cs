using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>Represents a collection, provides notifications when items get added, removed, or when the whole list is refreshed.</summary>
	public class CustomDivisionsCollection : NotifyingCollection<CustomDivision>
	{
		/// <summary>Initializes a new instance of the <see cref="CustomDivisionsCollection"/> class.</summary>
		public CustomDivisionsCollection()
		{
		}

		/// <inheritdoc />
		protected override bool ChangeItemsCore(int index, int removeCount, CustomDivision[] newItems)
		{
			// Null divisions are rejected before the base collection applies the insert or
			// replace.
			newItems.NoNullNewItems();
			return base.ChangeItemsCore(index, removeCount, newItems);
		}

		/// <inheritdoc />
		protected override Freezable CreateInstanceCore()
		{
			// Freezable cloning needs an instance of this derived type, or clones would lose the
			// null-item check.
			return new CustomDivisionsCollection();
		}
	}
}
