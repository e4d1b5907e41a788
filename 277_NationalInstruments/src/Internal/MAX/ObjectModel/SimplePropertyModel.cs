using System.ComponentModel;
using System.Linq;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// This is a convenience class for property models which have either rich
    /// or sophisticated value types that don't support native comparison and lack support for serialization.
    /// It provides support for the IsWritable and ShouldDisplay properties,
    /// and provides sane defaults for generic data members inherited from IPropertyModel.
    /// </summary>
    public abstract class SimplePropertyModel : IPropertyModel, INotifyPropertyChanged
    {
        private bool _shouldDisplay;
        private bool _isWritable;

        /// <summary>
        /// Connstruct a new instance of SimplePropertyModel
        /// </summary>
        public SimplePropertyModel()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets a property that determines when the property row should be
        /// visible. This property effects the visibility of the row in the UI.
        /// </summary>
        public bool ShouldDisplay
        {
            get
            {
                return _shouldDisplay;
            }
            set
            {
                // Setting the same value raises no notification.
                if (value != _shouldDisplay)
                {
                    _shouldDisplay = value;
                    OnPropertyChanged("ShouldDisplay");
                }
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the property is
        /// configurable by the user. 'True' if the property value can be
        /// changed, 'false' if not. If IsWritable changes, PropertyChanged event should be fired and
        /// the row should be updated.
        /// </summary>
        public virtual bool IsWritable
        {
            get
            {
                return _isWritable;
            }
            set
            {
                if (value != _isWritable)
                {
                    _isWritable = value;
                    // The change is raised before Update, so models that implement IUpdatable
                    // refresh with the new writability already visible.
                    OnPropertyChanged("IsWritable");
                    //check if we can update
                    IUpdatable updatableState = this as IUpdatable;
                    if (updatableState != null)
                    {
                        updatableState.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this model represents a valid
        /// value that was or can be retrieved from the property bag. If this value
        /// is False, it is because the underlying attribute value does not exist
        /// in the property bag. This may be due to a variety of reasons including:
        ///     * The attribute only exists for a particular type of adapter
        ///     * The attribute only exists for a particular range of attribute
        ///       versions.
        ///     * The attribute represents a value which does not yet exist on
        ///       the specified device. (Ex. The property model represents an
        ///       IP address and the device has DHCP enabled.
        /// </summary>
        public virtual bool IsPresent
        {
            get
            {
                // Always true here; derived models override it when the bag may lack the
                // attribute.
                return true;
            }
        }

        /// <summary>
        /// Gets a value that indicates which template style to use. By default, this method returns DefaultRow.
        /// </summary>
        public virtual TemplateType Template
        {
            get
            {
                return TemplateType.DefaultRow;
            }
        }

        ///<inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires the PropertyChanged event for the property argument.
        /// </summary>
        /// <param name="property">The property to fire this event for.</param>
        protected virtual void OnPropertyChanged(string property)
        {
            //fire property changed event
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
