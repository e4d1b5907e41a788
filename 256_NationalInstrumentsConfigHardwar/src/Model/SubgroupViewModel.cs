using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// SubgroupViewModel holds the property view models that make up a subgroup.
    /// </summary>
    public class SubgroupViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the SubgroupViewModel class.
        /// </summary>
        internal SubgroupViewModel()
        {
            _propertyModels = new List<PropertyViewModelBase>();
        }

        /// <summary>
        /// Release resources exclusively by Subgroup.
        /// </summary>
        public void Dispose()
        {
            foreach(var property in _propertyModels)
            {
                // The handler is detached before disposal so events raised while disposing do not
                // reach this subgroup. The subgroup owns and disposes every added property.
                property.HasContentChanged -= PropertyViewModel_HasContentChanged;
                property.Dispose();
            }
            // After Dispose, Properties is empty and HasContent is false.
            _propertyModels.Clear();
        }

        /// <summary>
        /// Gets the list of PropertyViewModels that make up this subgroup
        /// </summary>
        public IEnumerable<PropertyViewModelBase> Properties
        {
            get
            {
                return _propertyModels;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if this subgroup contains a property with a "non-null" value.
        /// </summary>
        public bool HasContent
        {
            get
            {
                var props = _propertyModels;
                foreach (var p in props)
                {
                    // The first property with content decides. An empty subgroup has no content.
                    if (p.HasContent)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if this subgroup contains a table. Used for UI binding to change the
        /// column size for tables.
        /// </summary>
        public bool IsArrayTable
        {
            get
            {
                var props = _propertyModels;
                foreach (var p in props)
                {
                    if (p is PropertyArrayViewModel)
                        return true;
                }
                return false;
            }
        }

        internal void AddPropertyViewModel(PropertyViewModelBase model)
        {
            _propertyModels.Add(model);
            // Dispose removes this subscription and disposes the property.
            model.HasContentChanged += PropertyViewModel_HasContentChanged;
        }

        private void PropertyViewModel_HasContentChanged(object sender, EventArgs e)
        {
            // Every child change is re-raised without checking whether this subgroup's own
            // HasContent actually changed.
            OnHasContentChanged();
        }

        /// <summary>
        /// Raised when the result of HasContent changes
        /// </summary>
        public event EventHandler HasContentChanged;

        /// <summary>
        /// Raises the HasContentChanged event
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            // The handler is copied to a local so a concurrent unsubscribe cannot null it between
            // the check and the call.
            EventHandler handler = HasContentChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
            // PropertyChanged is raised as well so that bindings on HasContent update.
            OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Occurs when the value of a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the propertychanged event
        /// </summary>
        /// <param name="propertyName">name of the property that was changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private List<PropertyViewModelBase> _propertyModels;
    }
}
