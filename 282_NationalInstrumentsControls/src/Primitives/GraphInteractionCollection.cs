using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents a collection of <see cref="GraphInteraction"/>.
	/// </summary>
	[TypeConverter(typeof(GraphInteractionCollectionConverter))]
	public class GraphInteractionCollection : NotifyingCollection<GraphInteraction>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphInteractionCollection"/> class.
		/// </summary>
		public GraphInteractionCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphInteractionCollection"/> class that contains elements copied
		/// from the specified collection and has sufficient capacity to accommodate the number of elements copied.
		/// </summary>
		/// <param name="interactions">
		/// The collection whose elements are copied to the new list.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// The value specified for <paramref name="interactions"/> is a null reference.
		/// </exception>
		public GraphInteractionCollection(IEnumerable<GraphInteraction> interactions) : base(interactions)
		{
		}

		/// <summary>
		/// Ensures that none of the new items is null before changing the items of the collection.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="removeCount">The remove count.</param>
		/// <param name="newItems">The new items.</param>
		/// <returns>The result of the base implementation.</returns>
		protected override bool ChangeItemsCore(int index, int removeCount, GraphInteraction[] newItems)
		{
			// Every insert or replace goes through this override, so null items are rejected
			// before the base collection changes. The collection never holds null.
			newItems.NoNullNewItems();
			return base.ChangeItemsCore(index, removeCount, newItems);
		}

		/// <summary>
		/// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable" /> derived class.
		/// </summary>
		/// <returns>
		/// The new instance.
		/// </returns>
		protected override Freezable CreateInstanceCore()
		{
			// Freezable clone and copy paths call this method, so it must return this derived type
			// for copies to stay GraphInteractionCollection instances.
			return new GraphInteractionCollection();
		}
	}
}
