using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Defines the data context for a row header.
    /// </summary>
    public class RowHeaderDataContext : IEquatable<RowHeaderDataContext>, INotifyPropertyChanged, IProvideTabularCellDataKey
    {
        /// <summary>
        /// The row index is fixed at construction and is the only member used by equality and hash.
        /// </summary>
        private readonly int _privateBackingFieldForProperty_RowIndex;
        /// <summary>
        /// Gets the row index of the row.
        /// </summary>
        ///
        /// <value>
        /// The row index.
        /// </value>
        public int RowIndex
        {
            get
            {
                return _privateBackingFieldForProperty_RowIndex;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RowHeaderDataContext"/> class.
        /// </summary>
        ///
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        public RowHeaderDataContext(int rowIndex)
        {
            _privateBackingFieldForProperty_RowIndex = rowIndex;
        }
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        ///
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        ///
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public virtual bool Equals(RowHeaderDataContext other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Header properties do not take part, so two contexts for the same row are equal
            // whatever descriptors they carry.
            return EqualityComparer<int>.Default.Equals(RowIndex, other.RowIndex);
        }
        /// <summary>
        /// Equality operator.
        /// </summary>
        ///
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        ///
        /// <returns>
        /// The result of the operation.
        /// </returns>
        public static bool operator ==(RowHeaderDataContext left, RowHeaderDataContext right)
        {
            if (!ReferenceEquals(left, null))
            {
                return left.Equals(right);
            }
            else
            {
                // Two nulls compare equal. Null against an instance does not.
                return ReferenceEquals(right, null);
            }
        }
        /// <summary>
        /// Inequality operator.
        /// </summary>
        ///
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        ///
        /// <returns>
        /// The result of the operation.
        /// </returns>
        public static bool operator !=(RowHeaderDataContext left, RowHeaderDataContext right)
        {
            return !(left == right);
        }
        /// <summary>
        ///  Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        ///
        /// <param name="obj">
        /// The <see cref="object"/> to compare with the current <see cref="object"/>.
        /// </param>
        ///
        /// <returns>
        /// <c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>; otherwise, <c>false</c>
        ///
        /// </returns>
        public sealed override bool Equals(object obj)
        {
            // Any other type, including null, compares unequal.
            return Equals(obj as RowHeaderDataContext);
        }
        /// <summary>
        /// Get a hash code for the instance.
        /// </summary>
        ///
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures such
        /// as a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // This is consistent with Equals because both depend only on RowIndex.
            int hashCode = RowIndex.SafeGetHashCode();
            return hashCode;
        }
        private System.ComponentModel.PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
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
        /// Raises the PropertyChanged event.
        /// </summary>
        ///
        /// <param name="e">
        /// The PropertyChangedEventArgs instance containing the event data.
        /// </param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            e.GuardParam("e").NotNull();

            // Atomic snapshot of the delegate. CompareExchange with null as both value and
            // comparand never changes the field.
            var handler = System.Threading.Interlocked.CompareExchange(ref _privateBackingFieldForEvent_PropertyChanged, null, null);
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        ///  Raises the PropertyChanged event.
        /// </summary>
        ///
        /// <param name="propertyName">
        /// The name of the changed property.
        /// </param>
        protected void OnPropertyChanged(string propertyName)
        {
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(eventArgs);
        }
        private readonly IDictionary<string, System.ComponentModel.PropertyDescriptor> _headerProperties;
        /// <summary>
        /// Initializes a new instance of the <see cref="RowHeaderDataContext"/> class.
        /// </summary>
        ///
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        /// <param name="headerProperties">
        /// The header properties.
        /// </param>
        public RowHeaderDataContext(int rowIndex, IDictionary<string, System.ComponentModel.PropertyDescriptor> headerProperties)
            : this(rowIndex)
        {
            // Only this overload supplies descriptors. With the one-argument constructor the
            // indexer returns null and the key has no bag.
            _headerProperties = headerProperties;
        }
        /// <summary>
        /// The indexer for accessing individual properties from the header.  The getter and setter delegate to the appropriate property descriptor
        /// defined in the HeaderProperties dictionary.
        /// </summary>
        ///
        /// <param name="propertyName">
        /// The property name to lookup in the appropriate HeaderProperties dictionary.
        /// </param>
        ///
        /// <returns>
        /// The value of the element with the specified key.
        /// </returns>
        public object this[string propertyName]
        {
            get
            {
                // Descriptors are read with the boxed row index as the component. With no
                // descriptors this returns null. With descriptors, an unknown name throws from the
                // lookup.
                return _headerProperties?[propertyName].GetValue(RowIndex);
            }
            set
            {
                // With no descriptors nothing is written, yet "Item[]" is still raised.
                _headerProperties?[propertyName].SetValue(RowIndex, value);
                OnPropertyChanged("Item[]");
            }
        }
        /// <summary>
        /// Converts the RowHeaderDataContext instance to a Dictionary that stores the string property names and their
        /// values.
        /// </summary>
        private Dictionary<string, object> ToDictionary()
        {
            // No descriptors gives a null bag, which the key treats as empty.
            if (_headerProperties == null || _headerProperties.Count == 0)
            {
                return null;
            }

            var dictionary = new Dictionary<string, object>();
            if (_headerProperties != null)
            {
                foreach (var kvp in _headerProperties)
                {
                    // Values are read when the key is created, so later changes are not reflected
                    // in a key already built.
                    dictionary[kvp.Key] = kvp.Value.GetValue(RowIndex);
                }
            }

            return dictionary;
        }
        /// <summary>
        /// Gets a TabularCellDataKey that represents the specified value (implements IProvideTabularCellDataKey.Key).
        /// </summary>
        public TabularCellDataKey Key { get { return new TabularCellDataKey(this, ToDictionary()); } }
    }
}
