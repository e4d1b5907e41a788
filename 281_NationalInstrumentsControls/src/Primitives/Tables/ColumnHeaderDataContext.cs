using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Defines the data context for a column header.
    /// </summary>
    public class ColumnHeaderDataContext : INotifyPropertyChanged, IEquatable<ColumnHeaderDataContext>, IProvideTabularCellDataKey
    {
        /// <summary>
        /// Header, column index, header properties and style bag are assigned once in the
        /// constructors and never reassigned. Only values reached through the indexer can change
        /// later.
        /// </summary>
        private readonly string _privateBackingFieldForProperty_Header;
        /// <summary>
        /// Gets the header declared value for the column.
        /// </summary>
        ///
        /// <value>
        /// The value.
        /// </value>
        public string Header
        {
            get
            {
                return _privateBackingFieldForProperty_Header;
            }
        }
        private readonly int _privateBackingFieldForProperty_ColumnIndex;
        /// <summary>
        /// Gets the column index for the declaring column.
        /// </summary>
        ///
        /// <value>
        /// The index.
        /// </value>
        public int ColumnIndex
        {
            get
            {
                return _privateBackingFieldForProperty_ColumnIndex;
            }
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

            // CompareExchange with null as both value and comparand never changes the field. It
            // only returns an atomic snapshot of the delegate, so a handler removed on another
            // thread after the check cannot cause a null invocation.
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
        private readonly IDictionary<string, PropertyDescriptor> _privateBackingFieldForProperty_HeaderProperties;
        /// <summary>
        /// Get a mapping from header property name to property descriptor for the column header.
        /// </summary>
        ///
        /// <value>
        /// The defined header properties.
        /// </value>
        public IDictionary<string, PropertyDescriptor> HeaderProperties
        {
            get
            {
                return _privateBackingFieldForProperty_HeaderProperties;
            }
        }
        private readonly PropertyBag _privateBackingFieldForProperty_ColumnStyleProperties;
        /// <summary>
        /// Get a mapping from header property name to property value for the column header.
        /// </summary>
        ///
        /// <value>
        /// The defined column style properties.
        /// </value>
        /// <remarks>
        /// Separated from HeaderProperties since HeaderProperties is already defined in a generic way (by implementing IHeaderProvider) and
        /// should not be used by multiple property controls which need column level data.
        ///
        /// If we were to merge all properties into a single collection, all property controls would need to agree on a naming convention
        /// to avoid conflicts.
        /// </remarks>
        public PropertyBag ColumnStyleProperties
        {
            get
            {
                return _privateBackingFieldForProperty_ColumnStyleProperties;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeaderDataContext"/> class for the
        /// given header, columnIndex, headerProperties, and columnStyleProperties.
        /// </summary>
        ///
        /// <param name="header">
        /// The header.
        /// </param>
        /// <param name="columnIndex">
        /// Zero-based index of the column.
        /// </param>
        /// <param name="headerProperties">
        /// The header properties.
        /// </param>
        /// <param name="columnStyleProperties">
        /// The column style properties.
        /// </param>
        public ColumnHeaderDataContext(string header, int columnIndex, IDictionary<string, PropertyDescriptor> headerProperties, PropertyBag columnStyleProperties)
        {
            _privateBackingFieldForProperty_Header = header;
            _privateBackingFieldForProperty_ColumnIndex = columnIndex;
            _privateBackingFieldForProperty_HeaderProperties = headerProperties;
            _privateBackingFieldForProperty_ColumnStyleProperties = columnStyleProperties;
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
        public virtual bool Equals(ColumnHeaderDataContext other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Equality compares header text, column index and style bag only. Header properties
            // and the owning column do not take part. PropertyBag does not override Equals, so two
            // style bags are equal only when they are the same instance.
            return EqualityComparer<string>.Default.Equals(Header, other.Header) &&
                EqualityComparer<int>.Default.Equals(ColumnIndex, other.ColumnIndex) &&
                EqualityComparer<PropertyBag>.Default.Equals(ColumnStyleProperties, other.ColumnStyleProperties);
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
        public static bool operator ==(ColumnHeaderDataContext left, ColumnHeaderDataContext right)
        {
            if (!ReferenceEquals(left, null))
            {
                // A non-null left defers to the virtual Equals, so a subclass override also
                // applies through the operator.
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
        public static bool operator !=(ColumnHeaderDataContext left, ColumnHeaderDataContext right)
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
            // Any other type, including null, becomes null here and compares unequal.
            return Equals(obj as ColumnHeaderDataContext);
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
            // Mixes the same three members that Equals compares, as hash = hash * 33 ^ next. For
            // instance, if the header hashes to 2 and the index to 5, (2 << 5) + 2 = 66 and 66 ^ 5
            // = 71. Overflow wraps silently in the default unchecked context.
            int hashCode = Header.SafeGetHashCode();
            hashCode = ((hashCode << 5) + hashCode) ^ ColumnIndex.SafeGetHashCode();
            hashCode = ((hashCode << 5) + hashCode) ^ ColumnStyleProperties.SafeGetHashCode();
            return hashCode;
        }
        /// <summary>
        /// The indexer for accessing individual properties from the header.  The getter and setter delegate to the appropriate property descriptor
        /// defined in the HeaderProperties dictionary
        /// </summary>
        ///
        /// <param name="propertyName">
        /// The property name to lookup in the appropriate HeaderProperties dictionary.
        /// </param>
        ///
        /// <returns>
        /// The value associated with the given name.
        /// </returns>
        public object this[string propertyName]
        {
            // The name must be a key of HeaderProperties, because the dictionary lookup throws for
            // any other name. The descriptor is read against the owning column, which is null when
            // the four-argument constructor was used.
            get { return HeaderProperties[propertyName].GetValue(_owningColumn); }
            set
            {
                HeaderProperties[propertyName].SetValue(_owningColumn, value);
                // "Item[]" is the name WPF bindings watch for indexer changes, so bound indexer
                // paths re-read. It is raised after every set, even when the value is unchanged.
                OnPropertyChanged("Item[]");
            }
        }
        /// <summary>
        /// Gets the header value.
        /// </summary>
        ///
        /// <value>
        /// The value.
        /// </value>
        public object Value
        {
            get
            {
                return Header;
            }
        }
        private readonly object _owningColumn;
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeaderDataContext"/> class for the
        /// given header, columnIndex, owningColumn, headerProperties, and columnStyleProperties.
        /// </summary>
        ///
        /// <param name="header">
        /// The header.
        /// </param>
        /// <param name="columnIndex">
        /// Zero-based index of the column.
        /// </param>
        /// <param name="owningColumn">
        /// The owning column.
        /// </param>
        /// <param name="headerProperties">
        /// The header properties.
        /// </param>
        /// <param name="columnStyleProperties">
        /// The column style properties.
        /// </param>
        public ColumnHeaderDataContext(string header, int columnIndex, object owningColumn, IDictionary<string, PropertyDescriptor> headerProperties, PropertyBag columnStyleProperties)
            : this(header, columnIndex, headerProperties, columnStyleProperties)
        {
            // This overload is the only way to set the owning column. The indexer and the data bag
            // pass it to every property descriptor.
            _owningColumn = owningColumn;
        }
        private Dictionary<string, object> GetDataBag()
        {
            // With no header properties and no style properties the key gets a null bag, which the
            // key treats as empty.
            if ((HeaderProperties == null || HeaderProperties.Count == 0) && (ColumnStyleProperties == null || ColumnStyleProperties.Count == 0))
            {
                return null;
            }

            var dataBag = new Dictionary<string, object>();

            if (HeaderProperties != null)
            {
                foreach (var kvp in HeaderProperties)
                {
                    // Header property values are read when the key is created, so later changes to
                    // the column are not reflected in a key already built.
                    dataBag[kvp.Key] = kvp.Value.GetValue(_owningColumn);
                }
            }

            if (ColumnStyleProperties != null)
            {
                foreach (var kvp in ColumnStyleProperties)
                {
                    // Style properties are written after header properties, so a style entry with
                    // the same name as a header property wins.
                    dataBag[kvp.Key] = kvp.Value;
                }
            }

            return dataBag;
        }
        /// <summary>
        /// Gets a TabularCellDataKey that represents the specified value (implements IProvideTabularCellDataKey.Key)
        /// </summary>
        public TabularCellDataKey Key { get { return new TabularCellDataKey(this, GetDataBag()); } }
    }
}
