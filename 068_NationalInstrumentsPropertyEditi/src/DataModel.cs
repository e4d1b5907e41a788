using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Data wrapper class. Automatically notifies OnPropertyChanged when value changes.
    /// </summary>
    /// <typeparam name="T">The type of the value being wrapped.</typeparam>
    public class DataModel<T> : INotifyPropertyChanged
    {
        private T _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModel&lt;T&gt;"/> class.
        /// </summary>
        public DataModel()
        {
            // default(T) is null for reference types and the zero value for value types.
            _value = default(T);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DataModel&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="initValue">The initialization value.</param>
        public DataModel(T initValue)
        {
            _value = initValue;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public T Value
        {
            get
            {
                return _value;
            }

            set
            {
                // Setting null over null, or a value equal by _value.Equals, raises nothing. For a
                // non-nullable T the null checks are always false, so only Equals decides.
                if (_value == null && value != null)
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
                else if (_value != null && !_value.Equals(value))
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
