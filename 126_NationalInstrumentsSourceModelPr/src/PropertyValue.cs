using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media.Animation;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Represents value of the property.
    /// </summary>
    public abstract class PropertyValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the constructor and never reassigned, so Parent stays fixed for the life of
        /// the value.
        /// </summary>
        private readonly PropertyEntry _parent;

        /// <summary>
        /// Gets the underlying value.
        /// </summary>
        /// <returns>The underlying value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        protected abstract object GetValueCore();

        /// <summary>
        /// Sets the underlying value.
        /// </summary>
        /// <param name="value">The value to set.</param>
        protected abstract void SetValueCore(object value);


        /// <summary>
        /// Gets whether the value is mixed.
        /// </summary>
        public abstract bool IsMixed
        {
            get;
        }
        /// <summary>
        /// Gets the source of the value.
        /// </summary>
        public abstract PropertyValueSource PropertyValueSource
        {
            get;
        }
        /// <summary>
        /// Gets whether the value is a collection.
        /// </summary>
        public abstract bool IsCollection
        {
            get;
        }
        /// <summary>
        /// Gets the collection of the value, if any.
        /// </summary>
        public abstract PropertyValueCollection Collection
        {
            get;
        }


        /// <summary>
        /// Creates an instance of the <see cref="PropertyValue"/> class.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="PropertyEntry"/>.
        /// </param>
        protected PropertyValue(PropertyEntry parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Get or sets the value.
        /// </summary>
        public object Value
        {
            get { return GetValueCore(); }
            set { SetValueAndNotify(value); }
        }

        /// <summary>
        /// Sets the value and notifies property changed is raised.
        /// </summary>
        /// <param name="value">
        /// The value to set.
        /// </param>
        private void SetValueAndNotify(object value)
        {
            // The store runs before the notification, so handlers that read Value see the new
            // value. The notification is raised on every set, even when the value has not changed.
            SetValueCore(value);
            OnValueChanged();
        }

        /// <summary>
        /// Called when value is changed.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            // Overrides must call this base method, or bindings on Value receive no change
            // notification.
            NotifyPropertyChanged("Value");
        }

        /// <summary>
        /// Gets the <see cref="PropertyEntry"/> the value is associated with.
        /// </summary>
        public PropertyEntry Parent
        {
            get { return _parent; }
        }

        #region INotifyPropertyChanged

        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// This method is called by the containing instance's PropertyChanged handler to signal that a property
        /// changed.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // An event with no subscribers is null, so raising it without this check would throw.
            if ( _propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
