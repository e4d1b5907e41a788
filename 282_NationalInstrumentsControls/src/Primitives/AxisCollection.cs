/*
 * A collection of cartesian axes that passes each batch of new items through NoNullNewItems before
 * the base collection applies the change.
 */
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	public class AxisCollection : NotifyingCollection<ICartesianAxis>
	{
		public AxisCollection()
		{
		}

		protected override bool ChangeItemsCore(int index, int removeCount, ICartesianAxis[] newItems)
		{
			newItems.NoNullNewItems();
			return base.ChangeItemsCore(index, removeCount, newItems);
		}

		/// <summary>
		/// Freezable cloning calls this to get an empty instance of the same type, so clones keep
		/// the axis-specific item check.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new AxisCollection();
		}
	}
}
