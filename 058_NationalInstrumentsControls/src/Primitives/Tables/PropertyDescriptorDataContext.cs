using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A provides data for a cell using <see cref="PropertyDescriptor"/>s.
    /// </summary>
    /// <remarks>
    /// Use <see cref="PropertyDescriptorHelpers" /> to create property descriptors that can be used
    /// for this data context.
    /// </remarks>
    public class PropertyDescriptorDataContext : INotifyPropertyChanged, IProvideTabularCellDataKey
    {
        private readonly PropertyDescriptor _valueProperty;
        private readonly IDictionary<string, PropertyDescriptor> _cellProperties;
        private readonly PropertyBag _columnStyleProperties;
        private readonly object _item;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataContext"/> class.
        /// </summary>
        /// <param name="valueProperty">The property to use when accessing the <see cref="Value"/>.</param>
        /// <param name="item">The data item used to access property values.</param>
        /// <param name="cellProperties">An extra set of properties to use when accessing cell properties.</param>
        /// <param name="columnProperties">A dictionary with extra properties returned in the <see cref="Key"/>.</param>
        /// <param name="isCellSelected">Whether the value in this implementation is selected.</param>
        /// <param name="isCellReadOnly">Whether the value in this implementation is readonly.</param>
        public PropertyDescriptorDataContext(
            PropertyDescriptor valueProperty,
            object item,
            IDictionary<string, PropertyDescriptor> cellProperties,
            PropertyBag columnProperties,
            bool isCellSelected,
            bool isCellReadOnly)
        {
            _valueProperty = valueProperty;
            _item = item;
            _cellProperties = cellProperties;
            _columnStyleProperties = columnProperties;
            IsCellSelected = isCellSelected;
            IsReadOnly = isCellReadOnly;
        }

        /// <summary>
        /// Gets or sets the value of the <see cref="PropertyDescriptor"/> passed into the constructor
        /// operating on the object passed into the constructor.
        /// </summary>
        public object Value
        {
            // Reads go through TryGetValue, so a context with no item yields null.
            get => TryGetValue(_valueProperty);
            set
            {
                // Writes are dropped silently when there is no descriptor, no item, or the cell is
                // read-only, and no change notification is raised.
                if (_valueProperty != null && _item != null && !IsReadOnly)
                {
                    _valueProperty.SetValue(_item, value);
                    // Notification follows the write, so listeners are not told if SetValue
                    // throws.
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// Gets whether the cell is selected.
        /// </summary>
        public bool IsCellSelected { get; }

        /// <inheritdoc/>
        /// <remarks>Exposed in the key data bag under the name "PropertyDescriptorDataContext.IsReadOnly".</remarks>
        public bool IsReadOnly { get; }

        /// <summary>
        /// Gets or sets cell property values bound to the property dictionary passed into the constructor.
        /// </summary>
        /// <param name="propertyName">The name of the property to look up. <paramref name="propertyName"/>
        /// is case-sensitive.</param>
        public object this[string propertyName]
        {
            // Lookup uses the dictionary passed in, so a name it does not contain throws rather
            // than returning null.
            get => TryGetValue(_cellProperties[propertyName]);
            set
            {
                if (_item != null && !IsReadOnly)
                {
                    _cellProperties[propertyName].SetValue(_item, value);
                    // "Item[]" is the property name WPF bindings watch for indexer changes.
                    // Raising it refreshes every indexed binding on this context, not only the one
                    // written.
                    OnPropertyChanged("Item[]");
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property being changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Constructs a dictionary representing the data bag this data context's <see cref="Key"/>.
        /// </summary>
        /// <returns>A dictionary representing the data bag this key should have.</returns>
        private IDictionary<string, object> GetDataBag()
        {
            // The column style properties are copied into a new dictionary, so this method never
            // modifies the column's bag.
            IDictionary<string, object> columnStyleProperties = _columnStyleProperties;
            var dataBag = new Dictionary<string, object>(columnStyleProperties ?? new Dictionary<string, object>());
            if (_cellProperties?.Count > 0)
            {
                foreach (var (propName, prop) in _cellProperties)
                {
                    // A column style property wins over a cell property of the same name, and the
                    // cell descriptor is then not evaluated.
                    if (!dataBag.ContainsKey(propName))
                    {
                        var val = TryGetValue(prop);
                        dataBag.Add(propName, val);
                    }
                }
            }
            // Selection and read-only state are written last and overwrite any entry with the same
            // key. Keys use the full type name, for example
            // "NationalInstruments.Controls.Primitives.Tables.PropertyDescriptorDataContext.IsCellSelected".
            dataBag[FormattableString.Invariant($"{typeof(PropertyDescriptorDataContext).FullName}.{nameof(IsCellSelected)}")] = IsCellSelected;
            dataBag[FormattableString.Invariant($"{typeof(PropertyDescriptorDataContext).FullName}.{nameof(IsReadOnly)}")] = IsReadOnly;
            return dataBag;
        }

        /// <inheritdoc/>
        public TabularCellDataKey Key => new TabularCellDataKey(Value, GetDataBag());

        /// <summary>
        /// With a null item, every property reads as null and no descriptor is called.
        /// </summary>
        private object TryGetValue(PropertyDescriptor property) => _item == null ? null : property.GetValue(_item);
    }
}
