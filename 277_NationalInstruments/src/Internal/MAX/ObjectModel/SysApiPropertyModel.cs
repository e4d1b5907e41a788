using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Represents a common base for models that need to observe a SysApi PropertyBag's attribute changes.
    /// </summary>
    public abstract class SysApiPropertyModel : SimplePropertyModel
    {
        /// <summary>
        /// The bag is fixed for the model's lifetime; there is no setter.
        /// </summary>
        public SysApiPropertyModel(PropertyBag bag)
        {
            _bag = bag;
        }

        /// <summary>
        /// Method to handle SysApi change notifications.
        /// </summary>
        public virtual void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {

        }

        /// <summary>
        /// Property accessor for the property bag associated with the model.
        /// </summary>
        public PropertyBag Bag { get { return this._bag; } }

        PropertyBag _bag;

        public virtual IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                // No tags by default; subclasses prepend their own.
                return new AttributeTag[0];
            }
        }
        
        
    }
}
