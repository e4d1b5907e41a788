using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// A Property Value for the Presence Status of the FoundItem
    /// </summary>
    public class ItemStatusPropertyModel : SysApiPropertyModel
    {
        /// <summary>
        /// The associated FoundItem.
        /// </summary>
        private FoundItem _item;

        /// <summary>
        /// Creates a new item status property with the given bag.
        /// </summary>
        /// <param name="item">The item this status property corresponds to.</param>
        public ItemStatusPropertyModel(FoundItem item) :
            base(item.Bag)
        {
            // The item must not be null, since its Bag is read in the base constructor call before
            // this body runs.
            _item = item;
        }

        /// <summary>
        /// Gets or sets the Item Status of this item.
        /// </summary>
        public string Value
        {
            get
            {
                ItemStatus itemStatus = _item.Status;

                // If it's been set, show boot details, which may be in addition to other descriptive text for the item status.
                if (_item.Bag.ContainsProperty(AttributeTag.SystemBootDetails))
                {
                    return (string)_item.Bag[AttributeTag.SystemBootDetails];
                }

                // Reached only without boot details. Statuses not listed here show as unknown.
                switch (itemStatus)
                {
                    case ItemStatus.IsPresent:
                        return StringLibrary.DetailStatusPresent;

                    case ItemStatus.IsNotPresent:
                        return StringLibrary.DetailStatusNotPresent;

                    case ItemStatus.Initializing:
                        return StringLibrary.DetailStatusInitializing;

                    case ItemStatus.Simulated:
                        return StringLibrary.DetailStatusSimulated;

                    default:
                        return StringLibrary.DetailStatusUnknown;
                }
            }

            set
            {
                // The value is read-only because it is computed from the item.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Handles the change to the bag.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="tag">The tag.</param>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            // Only these three tags raise a change of Value. Keep them in step with
            // ApplicableTags.
            if (tag == AttributeTag.IsPresentStatus || tag == AttributeTag.SimulatedVirtual || tag == AttributeTag.SystemBootDetails)
            {
                this.OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets the Attributes this Property depends on.
        /// </summary>
        /// <value>The Attributes this Property depends on.</value>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                // A new array is built on every read.
                return new[] {AttributeTag.IsPresentStatus, AttributeTag.SimulatedVirtual, AttributeTag.SystemBootDetails};
            }
        }
    }
}
