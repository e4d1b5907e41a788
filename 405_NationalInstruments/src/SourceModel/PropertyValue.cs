using System.ComponentModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Wrapper for a value in the PropertyEntry
    /// </summary>
    public abstract class PropertyValue : INotifyPropertyChanged
    {
        private readonly PropertyEntry _parent;

        /// <summary>
        /// Constructs a new PropertyValue
        /// </summary>
        /// <param name="parent">The parent <see cref="PropertyEntry"/> for which this is the Value</param>
        protected PropertyValue(PropertyEntry parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Value being stored
        /// </summary>
        public object Value
        {
            // Reading never notifies; only setting through Value raises a change.
            get { return GetValueCore(); }
            set { SetValueAndNotify(value); }
        }

        /// <summary>
        /// Called when the value is changed. By default this will notify of a changed value
        /// which will trigger Conversion on the value.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            NotifyPropertyChanged("Value");
        }

        /// <summary>
        /// Parent object
        /// </summary>
        public PropertyEntry Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets the current value of the property.
        /// </summary>
        /// <returns>The property's value.</returns>
        protected abstract object GetValueCore();

        /// <summary>
        /// Sets a new value to the property.
        /// </summary>
        /// <param name="value">The new value to be set.</param>
        protected abstract void SetValueCore(object value);

        /// <summary>
        /// Whether the value represents a mixed calculation from multiple objects
        /// </summary>
        public abstract bool IsMixed { get; }

        /// <summary>
        /// Whether the value was a default value, or an implicitly or explicitly overridden value
        /// </summary>
        public abstract PropertyValueSource PropertyValueSource { get; }

        private void SetValueAndNotify(object value)
        {
            // The value is stored before notifying so handlers see the new value.
            SetValueCore(value);
            OnValueChanged();
        }

        #region INotifyPropertyChanged

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// For subclasses to notify others of a Value source
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // A local copy keeps a handler removed during the check from causing a null call.
            PropertyChangedEventHandler tempChanged = PropertyChanged;

            if (null != tempChanged)
            {
                tempChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged

        #region Collection

        /// <summary>
        /// Whether this PropertyValue represents a collections of values or not
        /// </summary>
        public abstract bool IsCollection { get; }

        /// <summary>
        /// Returns the PropertyValueCollection that this PropertyValue represents or null
        /// if this value is not a collection.
        /// </summary>
        public abstract PropertyValueCollection Collection { get; }

        #endregion Collection
    }
}
