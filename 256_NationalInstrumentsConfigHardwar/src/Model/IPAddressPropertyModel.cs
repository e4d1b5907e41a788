using System.Collections.Generic;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// The view model for the network adapters property
    /// </summary>
    public class IPAddressPropertyModel : SimplePropertyModel
    {
        #region Fields

        // The ip addresses for this model
        private ICollection<IPAddressWithType> _ipAddresses;

        #endregion //Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the IPAddressPropertyModel class.
        /// </summary>
        /// <param name="ipAddresses">The ip addresses for this instance</param>
        public IPAddressPropertyModel(ICollection<IPAddressWithType> ipAddresses)
        {
            // The collection is stored as given, not copied, and may be null. IsPresent treats
            // null the same as empty.
            _ipAddresses = ipAddresses;
        }
        #endregion //Constructor

        #region ViewModel properties

        /// <summary>
        /// Gets a value indicating whether the property is set for this resource.  This
        /// is used as an optimization for display by the hardware configuration window.  If 
        /// the property is not set, the item will be displayed in the list as "--".
        /// </summary>
        public override bool IsPresent
        {
            get
            {
                // Null and empty collections both count as not present.
                return _ipAddresses != null && _ipAddresses.Count > 0;
            }
        }

        /// <summary>
        /// Gets the IPAddresses model for this instance
        /// </summary>
        public ICollection<IPAddressWithType> IPAddresses
        {
            get { return _ipAddresses; }
        }

        /// <summary>
        /// Gets the template to use for this view model
        /// </summary>
        public override TemplateType Template
        {
            get { return TemplateType.IpAddresses; }
        }

        /// <summary>
        /// Updates the ip addresses for this model
        /// </summary>
        /// <param name="updatedAddresses">The updated ip addresses</param>
        public void UpdateIPAddresses(ICollection <IPAddressWithType> updatedAddresses)
        {
            // The collection is replaced rather than mutated, so bindings only see the new
            // addresses through the notifications below.
            _ipAddresses = updatedAddresses;
            // IsPresent is derived from the collection, so it must be raised along with
            // IPAddresses or the "--" display goes stale.
            OnPropertyChanged("IsPresent");
            OnPropertyChanged("IPAddresses");
        }

        #endregion //ViewModel properties
    }
}
