/*
 * Holds one selectable entry (a display value, an optional display override, an underlying value,
 * and enabled and user-defined flags) and raises PropertyChanged whenever one of them actually
 * changes. Each public setter compares the new value with its backing field, stores it, and then
 * calls a private changed-handler. For the three object-typed members, that handler records the
 * previous value in the matching Old* property before raising the event, so handlers can read both
 * the old and the new value. Equality compares all five members, and ToString shows the display
 * value.
 */
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Controls
{
    public class SelectorInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// These backing fields are written only by the property setters; the constructors also go
        /// through the setters, not the fields.
        /// </summary>
        private object _privateBackingFieldForProperty_DisplayValueOverride;
        private object _privateBackingFieldForProperty_DisplayValue;
        private object _privateBackingFieldForProperty_Value;
        private bool _privateBackingFieldForProperty_IsEnabled;
        private bool _privateBackingFieldForProperty_IsUserDefined;

        /// <summary>
        /// These hold the value the matching property had just before its last real change; they
        /// start null and stay as they are when an assignment is skipped as equal. The bool
        /// properties keep no such record.
        /// </summary>
        public object OldValue { get; set; } = default;
        public object OldDisplayValueOverride { get; set; } = default;
        public object OldDisplayValue { get; set; } = default;

        /// <summary>
        /// Chains down to the five-argument constructor with a null display value and a null value.
        /// </summary>
        public SelectorInfo():this(null, null)
        {

        }

        /// <summary>
        /// For example, new SelectorInfo("A", 1) ends with DisplayValueOverride "", DisplayValue
        /// "A", Value 1, IsEnabled true and IsUserDefined false.
        /// </summary>
        public SelectorInfo(object displayValue, object value):this(displayValue, value, true)
        {

        }

        public SelectorInfo(object displayValue, object value, bool enableValue):this(displayValue, value, enableValue, false)
        {

        }

        /// <summary>
        /// Passes string.Empty, not null, as the display override, so entries built through the
        /// shorter constructors have a non-null override.
        /// </summary>
        public SelectorInfo(object displayValue, object value, bool enableValue, bool isUserDefined):this(string.Empty, displayValue, value, enableValue, isUserDefined)
        {
            
        }

        /// <summary>
        /// Assigns through the setters, so each member that differs from its field default (null or
        /// false) raises PropertyChanged as it is set; IsEnabled, for instance, fires when true is
        /// passed but not when false is.
        /// </summary>
        public SelectorInfo(object displayValueOverride, object displayValue, object value, bool enableValue, bool isUserDefined)
        {
            this.DisplayValueOverride = displayValueOverride;
            this.DisplayValue = displayValue;
            this.Value = value;
            this.IsEnabled = enableValue;
            this.IsUserDefined = isUserDefined;
        }

        /// <summary>
        /// Gets a string representation of this class
        /// </summary>
        public override string ToString()
        {
            // A null DisplayValue yields an empty string rather than null.
            return DisplayValue?.ToString() ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            SelectorInfo selectorInfo = obj as SelectorInfo;
            // All five members must match. The object-typed ones are compared with object.Equals,
            // so they are compared by value.
            return selectorInfo != null && object.Equals(this.DisplayValueOverride, selectorInfo.DisplayValueOverride) && object.Equals(this.DisplayValue, selectorInfo.DisplayValue) && this.IsEnabled == selectorInfo.IsEnabled && object.Equals(this.Value, selectorInfo.Value) && this.IsUserDefined == selectorInfo.IsUserDefined;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object DisplayValueOverride
        {
            get
            {
                return _privateBackingFieldForProperty_DisplayValueOverride;
            }

            set
            {
                // EqualityComparer<object>.Default calls the virtual object.Equals, so assigning a
                // boxed value equal to the current one (for example 5 over a stored 5) changes
                // nothing and raises no event.
                if (!System.Collections.Generic.EqualityComparer<object>.Default.Equals(_privateBackingFieldForProperty_DisplayValueOverride, value))
                {
                    object oldValue = _privateBackingFieldForProperty_DisplayValueOverride;
                    // The field is updated before the handler runs, so PropertyChanged listeners
                    // that read DisplayValueOverride see the new value.
                    _privateBackingFieldForProperty_DisplayValueOverride = value;
                    this.DisplayValueOverrideChanged(oldValue);
                }
            }
        }
    
        private void DisplayValueOverrideChanged(object oldValue)
        {
            // The old value is stored before the event is raised, so handlers can compare it with
            // the current one.
            OldDisplayValueOverride = oldValue;
            OnPropertyChanged(@"DisplayValueOverride");
        }

        public object DisplayValue
        {
            get
            {
                return _privateBackingFieldForProperty_DisplayValue;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<object>.Default.Equals(_privateBackingFieldForProperty_DisplayValue, value))
                {
                    object oldValue = _privateBackingFieldForProperty_DisplayValue;
                    _privateBackingFieldForProperty_DisplayValue = value;
                    this.DisplayValueChanged(oldValue);
                }
            }
        }
    
        private void DisplayValueChanged(object oldValue)
        {
            OldDisplayValue = oldValue;
            OnPropertyChanged(@"DisplayValue");
        }

        public object Value
        {
            get
            {
                return _privateBackingFieldForProperty_Value;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<object>.Default.Equals(_privateBackingFieldForProperty_Value, value))
                {
                    object oldValue = _privateBackingFieldForProperty_Value;
                    _privateBackingFieldForProperty_Value = value;
                    this.ValueChanged(oldValue);
                }
            }
        }
    
        private void ValueChanged(object oldValue)
        {
            OldValue = oldValue;
            OnPropertyChanged(@"Value");
        }

        public bool IsEnabled
        {
            get
            {
                return _privateBackingFieldForProperty_IsEnabled;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<bool>.Default.Equals(_privateBackingFieldForProperty_IsEnabled, value))
                {
                    bool oldValue = _privateBackingFieldForProperty_IsEnabled;
                    _privateBackingFieldForProperty_IsEnabled = value;
                    this.IsEnabledChanged(oldValue);
                }
            }
        }
    
        /// <summary>
        /// The old bool value is passed in but not recorded anywhere; only the event is raised.
        /// </summary>
        private void IsEnabledChanged(bool oldValue)
        {
            OnPropertyChanged(@"IsEnabled");
        }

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
                    bool oldValue = _privateBackingFieldForProperty_IsUserDefined;
                    _privateBackingFieldForProperty_IsUserDefined = value;
                    this.IsUserDefinedChanged(oldValue);
                }
            }
        }
    
        private void IsUserDefinedChanged(bool oldValue)
        {
            OnPropertyChanged(@"IsUserDefined");
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> which contains the event data.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The argument goes through the DalneLix guard calls before any handler is invoked,
            // and the null-conditional invoke makes the call do nothing when nobody has
            // subscribed.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            this.PropertyChanged?.Invoke(this, e);
        }
    
        /// <summary>
        /// Raises the PropertyChanged event given the name of the property that had the value change..
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Each change allocates fresh event args carrying the property name, for example
            // "Value".
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(e);
        }
    }
}
