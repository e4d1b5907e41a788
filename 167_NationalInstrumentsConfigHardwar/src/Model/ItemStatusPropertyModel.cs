/*
 * Exposes a found item's status as a display string and raises change notifications when the
 * attributes tied to that string change. Value uses the boot-details text from the item's bag
 * whenever it is present, and otherwise maps the item's status to a fixed message. ApplicableTags
 * lists the same three tags that HandlePropertyChange reacts to.
 */
using System.Collections.Generic;
using NationalInstruments.Config.Hardware.Model;
using System.Collections.Specialized;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model
{
    public class ItemStatusPropertyModel : SysApiPropertyModel
    {
        FoundItem _item;

        public ItemStatusPropertyModel(FoundItem item) : base(item.Bag)
        {
            _item = item;
        }

        public string Value
        {
            get
            {
                ItemStatus status = _item.Status;
                
                // Boot details replace the status text entirely, even for a present item, and the
                // cast requires the stored value to be a string.
                if(_item.Bag.ContainsProperty(AttributeTag.SystemBootDetails))
                {
                    return (string)_item.Bag[AttributeTag.SystemBootDetails];
                }
                switch(status)
                {
                    case ItemStatus.NotPresent:
                        return StringLibrary.DetailStatusNotPresent;
                    case ItemStatus.Simulated:
                        return StringLibrary.DetailStatusSimulated;
                    case ItemStatus.Present:
                        return StringLibrary.DetailStatusPresent;
                    // Any status outside the three listed values shows the unknown message.
                    default:
                        return StringLibrary.DetailStatusUnknown;
                }
            }
        }

        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            if(tag == AttributeTag.IsPresentStatus || 
                tag == AttributeTag.SimulatedVirtual ||
                tag == AttributeTag.SystemBootDetails)
            {
                // Other tags are ignored, so only changes to these three attributes make bindings
                // read Value again.
                OnPropertyChanged("Value");
            }
        }

        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get 
            {
                return new AttributeTag[] { AttributeTag.IsPresentStatus, AttributeTag.SimulatedVirtual, AttributeTag.SystemBootDetails }; 
            }
        }
    }
}
