using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;
using System.ComponentModel;
using System.Threading;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Info object for CreateSelector command.
    /// </summary>
    public class SelectorInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorInfo"/> class.
        /// </summary>
        public SelectorInfo()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorInfo"/> class.
        /// </summary>
        /// <param name="displayValue">Display Value.</param>
        /// <param name="value">Value.</param>
        public SelectorInfo(Object displayValue, Object value)
            : this(displayValue, value, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorInfo"/> class.
        /// </summary>
        /// <param name="displayValue">Display Value.</param>
        /// <param name="value">Value.</param>
        /// <param name="enableValue">Enable Selector.</param>
        public SelectorInfo(Object displayValue, Object value, bool enableValue)
            : this(displayValue, value, enableValue, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorInfo"/> class.
        /// </summary>
        /// <param name="displayValue">Display Value.</param>
        /// <param name="value">Value.</param>
        /// <param name="enableValue">Enable Selector.</param>
        /// <param name="isUserDefined">IsUserDefined.</param>
        public SelectorInfo(Object displayValue, Object value, bool enableValue, bool isUserDefined)
            : this(string.Empty, displayValue, value, enableValue, isUserDefined)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorInfo"/> class.
        /// </summary>
        /// <param name="displayValueOverride">Display Value Override.</param>
        /// <param name="displayValue">Display Value.</param>
        /// <param name="value">Value.</param>
        /// <param name="enableValue">Enable Selector.</param>
        /// <param name="isUserDefined">IsUserDefined.</param>
        public SelectorInfo(Object displayValueOverride, Object displayValue, object value, bool enableValue, bool isUserDefined)
        {
            // Every property is assigned through its setter, so each assignment that differs from
            // the default raises PropertyChanged and records the old value; a null display value
            // or value raises nothing because the backing field already holds null.
            this.DisplayValueOverride = displayValueOverride;
            this.DisplayValue = displayValue;
            this.Value = value;
            this.IsEnabled = enableValue;
            this.IsUserDefined = isUserDefined;
        }

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns an empty string when DisplayValue is null, which includes the
            // parameterless constructor.
            return this.DisplayValue == null ? string.Empty : this.DisplayValue.ToString();
        }

        /// <summary>
        /// Equality class override
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Object-typed members are compared with object.Equals, so two boxed values such as
            // equal ints or equal strings built at run time match even when they are different
            // instances.
            SelectorInfo objectToCompare = obj as SelectorInfo;
            return objectToCompare != null &&
                Object.Equals(objectToCompare.DisplayValueOverride, DisplayValueOverride) &&
                Object.Equals(objectToCompare.DisplayValue, DisplayValue) &&
                objectToCompare.IsEnabled == IsEnabled &&
                Object.Equals(objectToCompare.Value, Value) &&
                objectToCompare.IsUserDefined == IsUserDefined;
        }

        /// <summary>
        /// Get Hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is per instance, so two instances that Equals reports as equal can still
            // hash differently; hash-based collections treat them as distinct keys.
            return base.GetHashCode();
        }

        /// <summary>
        /// Display Value Override Property
        /// </summary>
        public Object DisplayValueOverride
        {
            get 
            { 
                return _privateBackingFieldForProperty_DisplayValueOverride; 
            }
            set
            {
                // The default comparer calls object.Equals, so a new value equal to the current
                // one raises no event and leaves the old value unchanged.
                if (!System.Collections.Generic.EqualityComparer<Object>.Default.Equals(_privateBackingFieldForProperty_DisplayValueOverride, value)) 
                { 
                    var oldValue = _privateBackingFieldForProperty_DisplayValueOverride; 
                    _privateBackingFieldForProperty_DisplayValueOverride = value; 
                    DisplayValueOverrideChanged(oldValue); 
                }
            }
        }
        private void DisplayValueOverrideChanged(Object oldValue)
        {
            // The old value is recorded before the event is raised so that handlers can read both
            // the previous and the current value.
            OldDisplayValueOverride = oldValue;
            OnPropertyChanged("DisplayValueOverride");
        }

        /// <summary>
        /// OldDisplayValueOverride Property
        /// </summary>
        public Object OldDisplayValueOverride { get; set; }

        /// <summary>
        /// Display Value Property
        /// </summary>
        public Object DisplayValue
        {
            get 
            { 
                return _privateBackingFieldForProperty_DisplayValue; 
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<Object>.Default.Equals(_privateBackingFieldForProperty_DisplayValue, value)) 
                { 
                    var oldValue = _privateBackingFieldForProperty_DisplayValue; 
                    _privateBackingFieldForProperty_DisplayValue = value; 
                    DisplayValueChanged(oldValue); 
                }
            }
        }
        private void DisplayValueChanged(Object oldValue)
        {
            OldDisplayValue = oldValue;
            OnPropertyChanged("DisplayValue");
        }

        /// <summary>
        /// OldDisplayValue Property
        /// </summary>
        public Object OldDisplayValue { get; set; }

        /// <summary>
        /// Value Property
        /// </summary>
        public Object Value
        {
            get 
            { 
                return _privateBackingFieldForProperty_Value; 
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<Object>.Default.Equals(_privateBackingFieldForProperty_Value, value)) 
                { 
                    var oldValue = _privateBackingFieldForProperty_Value; 
                    _privateBackingFieldForProperty_Value = value; 
                    ValueChanged(oldValue); 
                }
            }
        }
        private void ValueChanged(Object oldValue)
        {
            OldValue = oldValue;
            OnPropertyChanged("Value");
        }

        /// <summary>
        /// OldValue Property
        /// </summary>
        public Object OldValue { get; set; }

        /// <summary>
        /// IsEnabled Property
        /// </summary>
        public bool IsEnabled
        {
            get 
            { 
                return _privateBackingFieldForProperty_IsEnabled; 
            }
            set
            {
                // IsEnabled and IsUserDefined keep no old value; only the three object-typed
                // properties do.
                if (!System.Collections.Generic.EqualityComparer<bool>.Default.Equals(_privateBackingFieldForProperty_IsEnabled, value)) 
                { 
                    var oldValue = _privateBackingFieldForProperty_IsEnabled; 
                    _privateBackingFieldForProperty_IsEnabled = value; 
                    IsEnabledChanged(oldValue); 
                }
            }
        }
        private void IsEnabledChanged(bool oldValue)
        {
            OnPropertyChanged("IsEnabled");
        }

        /// <summary>
        /// IsUserDefined Property
        /// </summary>
        public bool IsUserDefined
        {
            get 
            { 
                return _privateBackingFieldForProperty_IsUserDefined; 
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<bool>.Default.Equals(_privateBackingFieldForProperty_IsUserDefined, value)) 
                { 
                    var oldValue = _privateBackingFieldForProperty_IsUserDefined; 
                    _privateBackingFieldForProperty_IsUserDefined = value; 
                    IsUserDefinedChanged(oldValue); 
                }
            }
        }
        private void IsUserDefinedChanged(bool oldValue)
        {
            OnPropertyChanged("IsUserDefined");
        }

        private Object _privateBackingFieldForProperty_DisplayValueOverride;
        private Object _privateBackingFieldForProperty_DisplayValue;
        private Object _privateBackingFieldForProperty_Value;
        private bool _privateBackingFieldForProperty_IsEnabled;
        private bool _privateBackingFieldForProperty_IsUserDefined;
        private PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged 
        { 
            add 
            { 
                _privateBackingFieldForEvent_PropertyChanged += value; 
            } 
            remove 
            { 
                _privateBackingFieldForEvent_PropertyChanged -= value; 
            } 
        }
        /// <summary>
        /// Called when the <see cref="PropertyChanged"/> event is raised.
        /// </summary>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the data for the event.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) 
        { 
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The handler is read once into a local, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            var eh = Interlocked.CompareExchange(ref _privateBackingFieldForEvent_PropertyChanged, null, null);
            if (eh != null)
            {
                eh(this, e);
            }
        }
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(String propertyName) 
        { 
            var _local_e = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(_local_e);
        }
    }
}
