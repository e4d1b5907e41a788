using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// A class for the objectModel of a Uixml.Subgroup
    /// </summary>
    public class SubgroupViewModel : INotifyPropertyChanged, IDisposable
    {
        private List<PropertyViewModelBase> _propertyModels;

        internal SubgroupViewModel()
        {
            _propertyModels = new List<PropertyViewModelBase>();
        }

        /// <summary>
        /// The PropertyViewModelBase types used in this subgroup.
        /// </summary>
        public IEnumerable<PropertyViewModelBase> Properties
        {
            get { return _propertyModels; }
        }

        /// <summary>
        /// Determines whether this subgroup has any properties with content
        /// </summary>
        public bool HasContent
        {
            get
            {
                // With no properties, the result is false.
                foreach (PropertyViewModelBase model in _propertyModels)
                {
                    if (model.HasContent)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true if this subgroup is defiend as an array table
        /// </summary>
        public bool IsArrayTable
        {
            get
            {
                foreach (PropertyViewModelBase model in _propertyModels)
                {
                    // A single array property marks the whole subgroup as an array table.
                    if (model is PropertyArrayViewModel)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Raised when propery HasContent changes
        /// </summary>
        public event EventHandler HasContentChanged;

        /// <summary>
        /// Raises the HasContentChanged event
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            // Listeners to HasContentChanged are notified before PropertyChanged listeners.
            if (HasContentChanged != null)
                HasContentChanged(this, new EventArgs());

            OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Raised when a ObjectModel property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void AddPropertyViewModel(PropertyViewModelBase model)
        {
            _propertyModels.Add(model);
            // This subscription is removed again in Dispose.
            model.HasContentChanged += PropertyViewModel_HasContentChanged;
        }

        private void PropertyViewModel_HasContentChanged(object sender, EventArgs e)
        {
            // Any child's change is forwarded as is, even when the subgroup's overall HasContent
            // stays the same.
            OnHasContentChanged();
        }

        /// <summary>
        /// Dispose of resources held by this object
        /// </summary>
        public void Dispose()
        {
            foreach (PropertyViewModelBase model in _propertyModels)
            {
                // Unsubscribe before disposing, so events the child raises while it is disposed no
                // longer reach this subgroup, and the child drops its reference to it.
                model.HasContentChanged -= PropertyViewModel_HasContentChanged;
                model.Dispose();
            }

            // After this, HasContent and IsArrayTable return false, and a second Dispose finds
            // nothing to release.
            _propertyModels.Clear();
        }
    }
}
