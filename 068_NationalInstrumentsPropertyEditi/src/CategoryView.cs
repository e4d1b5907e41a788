using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.PropertyEditing;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// The view that binds to categories.
    /// </summary>
    public class CategoryView : INotifyPropertyChanged
    {
        /// <summary>
        /// Cache for UnconsumedProperties. It is null until first read, and it is set back to null
        /// whenever the category is replaced.
        /// </summary>
        private IEnumerable<PropertyValue> _unconsumedProperties;
        private Category _category;
        
        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public Category Category
        {
            get
            {
                return _category;
            }

            set
            {
                // Assigning the same category again does nothing, so handlers are not attached
                // twice and no notifications are raised.
                if (!ReferenceEquals(_category, value))
                {                    
                    if (_category != null)
                    {
                        // Detach from the old category so its later changes are no longer
                        // forwarded by this view.
                        _category.PropertyChanged -= OnCategoryPropertyChanged;
                    }

                    _category = value;
                    
                    if (_category != null)
                    {
                        _category.PropertyChanged += OnCategoryPropertyChanged;
                    }

                    // Dropping the cached filter makes UnconsumedProperties rebuild against the
                    // new category the next time it is read.
                    _unconsumedProperties = null;
                    NotifyPropertyChanged("Properties");
                    NotifyPropertyChanged("CategoryEditors");
                    NotifyPropertyChanged("UnconsumedProperties");
                    NotifyPropertyChanged("Category");
                }
            }
        }

        /// <summary>
        /// Only two category property names are forwarded; any other name is ignored.
        /// </summary>
        private void OnCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Properties")
            {
                _unconsumedProperties = null;
                NotifyPropertyChanged("Properties");
                NotifyPropertyChanged("UnconsumedProperties");
            }

            if (e.PropertyName == "CategoryEditors")
            {
                NotifyPropertyChanged("CategoryEditors");
            }
        }

        /// <summary>
        /// Gets the category editors.
        /// </summary>
        /// <value>The category editors.</value>
        public IEnumerable<CategoryEditor> CategoryEditors
        {
            get
            {
                if (Category != null)
                {
                    return Category.CategoryEditors;
                }

                return Enumerable.Empty<CategoryEditor>();
            }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public IEnumerable<PropertyValue> Properties
        {
            get
            {
                if (Category != null)
                {
                    return Category.Properties;
                }

                return Enumerable.Empty<PropertyValue>();
            }
        }

        /// <summary>
        /// Gets the unconsumed properties.
        /// </summary>
        /// <value>The unconsumed properties.</value>
        public IEnumerable<PropertyValue> UnconsumedProperties
        {
            get
            {
                // Built on first read and kept until the category is replaced or its properties change.
                if (_unconsumedProperties == null)
                {
                    ComputeUnconsumedProperties();
                }

                return _unconsumedProperties;
            }
        }

        /// <summary>
        /// Computes the unconsumed properties.
        /// </summary>
        private void ComputeUnconsumedProperties()
        {
            // A property is kept only when no category editor of the current category consumes it.
            // With no category, both sources are empty, so the result is empty.
            _unconsumedProperties = new FilteredObservableCollection<PropertyValue>(Properties,
                property => !DoesCategoryEditorConsumeProperty(property));
        }

        /// <summary>
        /// Determines whether a Category Editor consumes a property.
        /// </summary>
        /// <param name="value">The property.</param>
        private bool DoesCategoryEditorConsumeProperty(PropertyValue value)
        {
            // Consumption is checked against the property's Parent, not the property itself.
            return CategoryEditors.Any(editor => editor.ConsumesProperty(value.Parent));
        }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="property">The property.</param>
        private void NotifyPropertyChanged(string property)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
