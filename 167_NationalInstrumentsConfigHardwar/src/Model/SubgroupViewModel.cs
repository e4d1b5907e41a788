using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Represents a sub group of PropertyViewModelBases (could be a group, table, property) that need to be
    /// looked at together to determine what's visible and such. Visibility and text content are the responsibility
    /// of this type.
    /// </summary>
    public class SubgroupViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// This subgroup owns these models. Dispose unhooks and disposes them all.
        /// </summary>
        List<PropertyViewModelBase> _propertyModels;

        internal SubgroupViewModel()
        {
            _propertyModels = new List<PropertyViewModelBase>();
        }

        /// <summary>
        /// Gets the list of propertyViewModels that relate directly to this group.
        /// </summary>
        public IEnumerable<PropertyViewModelBase> Properties
        {
            get { return _propertyModels; }
        }

        /// <summary>
        /// Gets whether this particular subgroup has any underlying property which have content
        /// </summary>
        public bool HasContent
        {
            get
            {
                // True when any child has content. An empty subgroup has none.
                foreach (PropertyViewModelBase model in _propertyModels)
                {
                    if (model.HasContent)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// Gets whether this sub group is an array table
        /// </summary>
        public bool IsArrayTable
        {
            get
            {
                // A single array child is enough to treat the whole subgroup as an array table.
                foreach (PropertyViewModelBase model in _propertyModels)
                {
                    if (model is PropertyArrayViewModel)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Each add subscribes once, so adding the same model twice forwards its changes twice.
        /// Dispose must undo the subscription.
        /// </summary>
        internal void AddPropertyViewModel(PropertyViewModelBase model)
        {
            _propertyModels.Add(model);
            model.HasContentChanged += PropertyViewModel_HasContentChanged;
        }

        /// <summary>
        /// Re-raises a child's change as this subgroup's own. HasContent is recomputed on read, so
        /// there is no cached state to update here.
        /// </summary>
        private void PropertyViewModel_HasContentChanged(object sender, EventArgs e)
        {
            OnHasContentChanged();
        }

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// The HasContentChanged event, fired when the content of one or more children of 'this' changes
        /// </summary>
        public event EventHandler HasContentChanged;
        /// <summary>
        /// Raised when a property of this view model changes so the UI can update
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the HasContentChanged and PropertyChanged event
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            if (HasContentChanged != null)
            {
                HasContentChanged(this, new EventArgs());
            }

            // Also raised as a PropertyChanged for "HasContent", so bindings to HasContent
            // refresh.
            OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Sends the PropertyChanged event through the INotifyPropertyChanged implementation
        /// </summary>
        /// <param name="propertyName">The name of the property that changed so the UI knows what to update</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion // INotifyPropertyChanged Implementation

        #region IDisposable Implementation

        /// <summary>
        /// Unhooks and disposes all property view models of this sub group and clears the list
        /// </summary>
        public void Dispose()
        {
            // The handler is removed before disposing, so nothing a child raises while being
            // disposed reaches this subgroup.
            foreach (PropertyViewModelBase model in _propertyModels)
            {
                model.HasContentChanged -= PropertyViewModel_HasContentChanged;
                model.Dispose();
            }

            // Afterwards HasContent and IsArrayTable are false. Dispose itself raises no change
            // events.
            _propertyModels.Clear();
        }

        #endregion // IDisposable Implementation
    }
}
