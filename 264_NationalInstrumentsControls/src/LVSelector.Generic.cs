/*
 * Base selector that keeps two dependency properties, Index and Value, in step through a
 * name→value dictionary (RingValues) and an ordered name list (RingNames). When Index changes, the
 * value stored under the name at that position is written to Value, OnIndexSet lets derived
 * classes update their visuals, and ValueChanged is raised. When Value changes, the dictionary is
 * searched for an equal value and Index moves to that name's position. Derived classes must fill
 * both RingValues and RingNames. Every name must be a key of RingValues.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    [DefaultProperty("Value")]
    public class LVSelector<T> : Control
    {
        /// <summary>
        /// Starts empty. It is replaced, not filled, by the RingValues setter.
        /// </summary>
        private RingDict _ringValues = new RingDict();

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Needs to be a dependencyproperty")]
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index",
            typeof(int),
            typeof(LVSelector<T>),
            new PropertyMetadata(LVSelector<T>.IndexChangedCallback));
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "This is the naming convention for dependecy properties")]
        [Category("Value")]
        public int Index
        {
            get { return (int) GetValue(IndexProperty); }
            set
            {
                // Only a position inside RingNames is stored. Anything else becomes -1: with three
                // names, assigning 5 or -3 stores -1. With RingNames still null, every differing
                // assignment stores -1.
                var newValue = value;
                // Assigning the current index does nothing, so no change callback runs.
                if (newValue != Index)
                {
                    if (_ringNames != null && newValue < _ringNames.Count && newValue >= 0)
                    {
                        SetValue(IndexProperty, value);
                    }
                    else
                    {
                        SetValue(IndexProperty, -1);
                    }
                }
            }
        }

        private static void IndexChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var controller = (LVSelector<T>) obj;
            controller.OnIndexChanged((int) e.NewValue);
        }

        /// <summary>
        /// Repeats the range check because SetValue and bindings bypass the CLR setter. For -1 or
        /// any out-of-range index, Value is kept and no hook or event runs.
        /// </summary>
        public void OnIndexChanged(int newIndex)
        {
            var oldValue = Value;
            var value = newIndex;
            if (_ringNames != null && value < _ringNames.Count && value >= 0)
            {
                // Writing Value starts ValueChangedCallback, which searches back for an Index. For
                // an unchanged position the Index setter sees no change and stops.
                Value = (T) RingValues[RingNames[value]];
                OnIndexSet(value);
                var newValue = Value;
                // Raised after OnIndexSet, so derived visuals are updated before handlers run. It
                // is raised even when old and new are equal, for example when two names share one
                // value.
                OnValueChanged(oldValue, newValue);
            }

        }
        /// <summary>
        /// Called only for an index that is in range. The base implementation does nothing.
        /// </summary>
        protected virtual void OnIndexSet(int newIndex)
        { }

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Standard property name")]
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Needs to be a dependencyproperty")]
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(T),
            typeof(LVSelector<T>),
            new PropertyMetadata(LVSelector<T>.ValueChangedCallback));

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Standard property name")]
        [Category("Value")]
        public T Value
        {
            get { return (T) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void ValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var controller = (LVSelector<T>) obj;
            controller.OnValueChanged((T) e.NewValue);
        }

        /// <summary>
        /// Leaves Index unchanged when no entry matches the new value.
        /// </summary>
        public void OnValueChanged(T newValue)
        {
            if (_ringNames != null  && RingValues != null)
            {
                // Compares with Equals on the stored objects. If values repeat, the first match in
                // dictionary enumeration order decides the index.
                foreach (var pair in RingValues)
                {
                    if (pair.Value.Equals(newValue))
                    {
                        Index = _ringNames.IndexOf(pair.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fixes the order of the entries. Index is a position in this list.
        /// </summary>
        private ReadOnlyCollection<string> _ringNames;

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needs to be set in derived classes")]
        protected RingDict RingValues
        {
            get { return _ringValues; }
            set 
            {
                // Only the first entry's runtime type is checked. If it is not T, every entry is
                // converted with Convert.ChangeType in the current culture. With T = int, "7"
                // becomes 7, and "x" throws FormatException and is stored as 0.
                if (value != null && value.Count > 0)
                {
                    object example = value.Values.First();
                    if (example.GetType() != typeof(T))
                    {
                        _ringValues = new RingDict();
                        foreach (var pair in value)
                        {
                            try
                            {
                                var convertedValue = (T) Convert.ChangeType(pair.Value, typeof(T), CultureInfo.CurrentCulture);
                                _ringValues.Add(pair.Key, convertedValue);
                            }
                            catch(FormatException)
                            {
                                _ringValues.Add(pair.Key, default(T));
                            }
                        }
                    }
                    else
                    {
                        // The caller's dictionary is kept by reference, so later edits to it are
                        // seen here.
                        _ringValues = value;
                    }
                }
                else
                {
                    // Null or empty input is stored as given. A null RingValues makes
                    // OnValueChanged(T) skip its search.
                    _ringValues = value;
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needs to be set in derived classes")]
        protected ReadOnlyCollection<string> RingNames
        {
            get { return _ringNames; }
            set { _ringNames = value; }
        }

        public event EventHandler<RingValueChangedEventArgs<T>> ValueChanged;

        /// <summary>
        /// Raised only from OnIndexChanged. Nothing is allocated when there are no handlers.
        /// </summary>
        protected virtual void OnValueChanged(T oldValue, T newValue)
        {
            if (ValueChanged != null)
            {
                var args = new RingValueChangedEventArgs<T>();
                args.OldValue = oldValue;
                args.NewValue = newValue;
                this.ValueChanged(this, args);
            }
        }
    }
}
