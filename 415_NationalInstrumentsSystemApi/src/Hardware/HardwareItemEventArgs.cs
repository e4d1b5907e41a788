using System;
using System.Linq;

namespace NationalInstruments.SystemApi.Hardware
{
	/// <summary>
	/// Contains arguments for notification that a hardware item was added or removed.
	/// </summary>
	public class HardwareItemEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a Hardware Item Event Args from ID and the serialized property bag representing the item.
		/// </summary>
        internal HardwareItemEventArgs(Guid id, PropertyBag item)
		{
			// The item bag is stored as given, not copied, so later changes to it show through
			// this property.
			ID = id;
			Item = item;
		}

		/// <summary>
		/// ID of the added (or removed) hardware item.
		/// </summary>
		public Guid ID { get; private set; }

		/// <summary>
		/// Serialized property bag representing the added (or removed) hardware item.
		/// </summary>
		public PropertyBag Item { get; private set; }
	}

    /// <summary>
    /// Contains arguments for notification that a hardware item has changed.
    /// </summary>
    public class HardwareItemChangedEventArgs : HardwareItemEventArgs
    {
        /// <summary>
        /// Constructs a Hardware Item Changed Event Args from ID and the property bags before and after the change.
        /// </summary>
        internal HardwareItemChangedEventArgs(Guid id, PropertyBag oldItem, PropertyBag newItem)
            : base(id, newItem)
        {
            // The base class receives the new bag as Item, so Item always reflects the state after
            // the change and OldItem the state before it.
            OldItem = oldItem;
        }

        /// <summary>
        /// The value of the hardware item before the change.
        /// </summary>
        public PropertyBag OldItem { get; private set; }
    }
}
