/*
 * Builds the status text shown for a found item and tells bindings to re-read it when relevant bag
 * attributes change. The Value getter tries the item UI's state string first (unless the item is
 * simulated), then boot details from the bag, then a fixed text per ItemStatus.
 * HandlePropertyChange raises a Value change only for the tags that ApplicableTags reports, so the
 * two lists must stay in step. Value is read-only, and setting it throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;

using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Property model representing the ItemStatus. Used to create the Status browsable properrty in UI.
    /// </summary>
    public class ItemStatusPropertyModel : SysApiPropertyModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ItemStatusPropertyModel(FoundItem item)
            : base(item.Bag)
        {
            _item = item;
        }

        /// <summary>
        /// Gets the Dispaly String to represent this modules ip status
        /// </summary>
        public string Value
        {
            get
            {
                ItemStatus status = _item.Status;
                // Simulated items skip the UI state string, so they fall through to boot details
                // or the simulated text.
                if (status != ItemStatus.Simulated)
                {
                    try
                    {
                        string state = _item.ItemUI.GetStateString();
                        if (!string.IsNullOrEmpty(state))
                        {
                            return state;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing GetStateString only asserts in debug builds; the getter then
                        // continues to the fallbacks instead of throwing.
                        Debug.Assert(false, "Unhandled Exception: " + e.ToString());
                    }
                }
                // Boot details outrank the status enum, so a present or simulated item that has
                // boot details shows those details rather than the fixed status text.
                if (_item.Bag.ContainsProperty(AttributeTag.SystemBootDetails))
                {
                    return (string)_item.Bag[AttributeTag.SystemBootDetails];
                }
                switch (status)
                {
                    case ItemStatus.Present:
                        return StringLibrary.DetailStatusPresent;
                    case ItemStatus.NotPresent:
                        return StringLibrary.DetailStatusNotPresent;
                    case ItemStatus.Initializing:
                        return StringLibrary.DetailStatusInitializing;
                    case ItemStatus.Simulated:
                        return StringLibrary.DetailStatusSimulated;
                    // Any status not listed above, such as a new enum value, shows the unknown
                    // text.
                    default:
                        return StringLibrary.DetailStatusUnknown;
                }
            }

            set
            {
                // The text is derived from the item, so writing is rejected, and a two-way binding
                // would throw here.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// HandlePropertyChange implementation for SysApiPropertyModel
        /// </summary>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            // These three tags must match ApplicableTags, or Value changes will be missed or
            // raised needlessly.
            if (tag == AttributeTag.IsPresentStatus ||
                tag == AttributeTag.SimulatedVirtual ||
                tag == AttributeTag.SystemBootDetails)
            {
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets the ApplicableTags for SysApi
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                return new AttributeTag[] { AttributeTag.IsPresentStatus,
                                            AttributeTag.SimulatedVirtual,
                                            AttributeTag.SystemBootDetails };
            }
        }

        private FoundItem _item;
    }
}
