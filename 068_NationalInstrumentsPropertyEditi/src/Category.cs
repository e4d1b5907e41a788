#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.PropertyEditing;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Defines a grouping of properties.
    /// </summary>
    public class Category : INotifyPropertyChanged, IPropertyFilterTarget
    {
        /// <summary>
        /// Lets a category read as empty without dropping its properties. SetPropeties clears this
        /// flag again.
        /// </summary>
        private bool _allPropertiesUnused;
        /// <summary>
        /// Properties stay sorted by their parent's DisplayName, ignoring case under the current
        /// culture.
        /// </summary>
        private readonly SortedObservableCollection<PropertyValue> _properties = new SortedObservableCollection<PropertyValue>(PropertyComparer);

        /// <summary>
        /// SetCategoryEditors replaces this collection instead of changing it. Listeners must react
        /// to the CategoryEditors property change, not to changes in the old collection.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<CategoryEditor> _categoryEditors = new System.Collections.ObjectModel.ObservableCollection<CategoryEditor>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Category"/> class.
        /// </summary>
        /// <param name="categoryName">The name of the category.</param>
        public Category(string categoryName)
        {
            CategoryName = categoryName;
        }

        /// <summary>
        /// Gets a list of category editors.
        /// </summary>
        public IEnumerable<CategoryEditor> CategoryEditors
        {
            get
            {
                return _categoryEditors;
            }
        }

        /// <summary>
        /// Mark all properties as unused and the category as empty.
        /// </summary>
        public void MarkAllPropertiesUnused()
        {
            // IsEmpty is raised only when the category goes from non-empty to empty. A second call
            // raises nothing.
            var wasEmpty = IsEmpty;
            _allPropertiesUnused = true;
            if (!wasEmpty)
            {
                NotifyPropertyChanged("IsEmpty");
            }
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        public string CategoryName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a list of properties for the category.
        /// </summary>
        public IEnumerable<PropertyValue> Properties
        {
            get
            {
                return _properties;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the category is empty or not.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return _allPropertiesUnused || _properties.Count == 0;
            }
        }

        /// <summary>
        /// Sets the properties for the category.
        /// </summary>
        /// <param name="properties">A list of properties.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Propeties", Justification = "TODO")]
        public void SetPropeties(IEnumerable<PropertyValue> properties)
        {
            // The old state is read, then the flag is cleared, so afterwards IsEmpty depends only on
            // whether the new properties are empty.
            var wasEmpty = IsEmpty;
            _allPropertiesUnused = false;
            // Clear raises one Reset and AddMany raises one more after all inserts. Listeners see
            // two resets, not one event per property.
            _properties.Clear();
            _properties.AddMany(properties);
            if (wasEmpty != IsEmpty)
            {
                NotifyPropertyChanged("IsEmpty");
            }
        }

        /// <summary>
        /// Sets the category editors.
        /// </summary>
        /// <param name="editors">A list of category editors.</param>
        public void SetCategoryEditors(IEnumerable<CategoryEditor> editors)
        {
            // A new collection is created here, so subscribers to the previous one see no change.
            // The CategoryEditors notification tells bindings to read it again.
            _categoryEditors = new System.Collections.ObjectModel.ObservableCollection<CategoryEditor>();
            _categoryEditors.AddRange(editors);
            NotifyPropertyChanged("CategoryEditors");
        }

        /// <summary>Use the StringComparer to compare two property values.</summary>
        private class AlphabeticalPropertyComparer : IComparer<PropertyValue>
        {
            public int Compare(PropertyValue x, PropertyValue y)
            {
                // Names differing only in case, such as "Width" and "width", compare as equal and
                // sort next to each other.
                return string.Compare(x.Parent.DisplayName, y.Parent.DisplayName, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        #region INotifyPropertyChanged Members

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to invoke the Property Changed event for this type.
        /// </summary>
        /// <param name="info">The name of the property that has changed.</param>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion INotifyPropertyChanged Members

        #region IPropertyFilterTarget Members

        /// <summary>
        /// Gets a value indicating whether or not the property matches the filter.
        /// </summary>
        /// <value>
        ///   <c>true</c> if matches filter; otherwise, <c>false</c>.
        /// </value>
        public bool MatchesFilter
        {
            get
            {
                return _propertiesMatchFilter;
            }
        }

        /// <summary>
        /// Apply a property filter.
        /// </summary>
        /// <param name="filter">A property filter.</param>
        public void ApplyFilter(IPropertyFilter filter)
        {
            // Every property gets the filter, with no early exit, so each property's own
            // MatchesFilter is updated. An empty category never matches.
            var categoryMatchesFilter = false;
            foreach (var propVal in _properties)
            {
                var pv = propVal.Parent;
                pv.ApplyFilter(filter);
                categoryMatchesFilter |= pv.MatchesFilter;
            }

            // MatchesFilter is raised only when the combined result actually changes.
            if (_propertiesMatchFilter != categoryMatchesFilter)
            {
                _propertiesMatchFilter = categoryMatchesFilter;
                NotifyPropertyChanged("MatchesFilter");
            }
        }

        #endregion IPropertyFilterTarget Members

        #region Property
        private static IComparer<PropertyValue> _propertyComparer;
        private bool _propertiesMatchFilter;

        /// <summary>Gets the category's property comparer.</summary>
        /// <value>The property comparer.</value>
        private static IComparer<PropertyValue> PropertyComparer
        {
            get
            {
                // A single comparer instance is shared by all categories.
                if (_propertyComparer == null)
                {
                    _propertyComparer = new AlphabeticalPropertyComparer();
                }

                return _propertyComparer;
            }
        }
        #endregion Property

        #region IsOpened Property
        private bool _isOpened;

        /// <summary>Gets or sets a value indicating whether this category is initially opened.</summary>
        /// <value><c>true</c> if this instance is opened; otherwise, <c>false</c>.</value>
        public bool IsOpened
        {
            get { return _isOpened; }
            set
            {
                // Notifies only on a real change, so setting the same value raises nothing.
                if (_isOpened != value)
                {
                    _isOpened = value;
                    NotifyPropertyChanged("IsOpened");
                }
            }
        }
        #endregion
    }
}
