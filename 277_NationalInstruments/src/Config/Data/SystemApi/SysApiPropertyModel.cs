/*
 * Base for property models tied to a SysPropertyBag, which it stores and exposes as Bag. By
 * default it reports no applicable tags and ignores property changes; subclasses override
 * ApplicableTags and HandlePropertyChange to receive tag-based updates.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Data.SystemApi
{
    public abstract class SysApiPropertyModel : SimplePropertyModel
    {
        SysPropertyBag _bag;

        public SysApiPropertyModel(SysPropertyBag bag)
        {
            _bag = bag;
        }

        public virtual void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTagID tag)
        {
        }

        public SysPropertyBag Bag
        {
            get
            {
                return _bag;
            }
        }

        public virtual IEnumerable<AttributeTagID> ApplicableTags
        {
            get
            {
                return new AttributeTagID[0];
            }
        }
    }
}
