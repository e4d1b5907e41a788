using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// A simple wrapper that allows a tree as a propertygrid
    /// To display properties of a "Tree Object"
    /// </summary>
    public class TreeItem : FrameworkElement, IPropertyEdit, INotifyPropertyChanged
    {
        #region Private Variables

        /// <summary>
        /// Kept index-aligned with _values: each entry is added together with its value, so the
        /// value for _entries[i] is _values[i].
        /// </summary>
        private List<PropertyEntry> _entries = new List<PropertyEntry>();
        private List<PropertyValue> _values = new List<PropertyValue>();
        private object _element;
        /// <summary>
        /// Only properties whose declared type equals one of these types exactly, or is an enum
        /// type, are listed. Any other subclass of a listed type does not match.
        /// </summary>
        private static readonly List<Type> _types;
        #endregion

        /// <summary>
        /// Initializes type list that can be worked with
        /// </summary>
        static TreeItem()
        {
            // The static constructor runs once per application domain, so every TreeItem shares
            // this list.
            _types = new List<Type>
            {
                typeof (double),
                typeof (int),
                typeof (short),
                typeof (Enum),
                typeof (long),
                typeof (string),
                typeof (ushort),
                typeof (uint),
                typeof (ulong),
                typeof (DoubleCollection),
                typeof (Size),
                typeof (Thickness),
                typeof (Boolean),
                typeof (Transform)
            };
        }

        /// <summary>
        /// Constructor of TreeItem, which takes in the element and a string
        /// naming what type of Tree is Selected
        /// </summary>
        /// <param name="element"></param>
        /// <param name="treeSelection"></param>
        public TreeItem(object element, string treeSelection)
        {
            _element = element;
            // The tree selection becomes the category of every reflected entry. SetPropertyValue
            // skips writes for entries whose category is "Model".
            string category = treeSelection;
            if (_element != null)
            {
                // Added before the reflected properties, so when present the cache mode entry is
                // always first in Properties.
                if (treeSelection == "Visual")
                {
                    _entries.Add(new TreeItemCacheModeProperty(_element as FrameworkElement));
                    // The starting flag is true when the element has any cache mode set, and false
                    // when CacheMode is null.
                    _values.Add(new CacheModePropertyValue
                        (_entries[_entries.Count - 1],
                        !(((_element as FrameworkElement).CacheMode) == null),
                        PropertyValueSource.Local
                        ));
                }

                // Only public instance properties are considered. Static and non-public ones never
                // appear in the grid.
                foreach (PropertyInfo property in _element.GetType().GetProperties
                    (BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.CanRead && property.CanWrite)
                    {
                        MethodInfo getter = property.GetGetMethod(false);
                        MethodInfo setter = property.GetSetMethod(false);
                        // CanWrite is also true for a non-public setter. GetSetMethod(false)
                        // returns null in that case, so such properties are excluded here.
                        if (getter != null && setter != null &&
                            (_types.Contains(property.PropertyType) || property.PropertyType.IsEnum))
                        {
                            TreeItemPropertyEntry entry =
                                new TreeItemPropertyEntry(property.PropertyType,
                                    property.Name, property.Name, category);
                            BasePropertyValue value = new BasePropertyValue(
                                entry, property.GetValue(_element, null), PropertyValueSource.Local);
                            // Properties whose current value is null are left out. The grid shows
                            // only properties that had a value when this item was built.
                            if (value != null && value.Value != null)
                            {
                                _entries.Add(entry);
                                _values.Add(value);
                            }
                        }
                    }
                }
            }
        }

        #region IPropertyEdit Members

        /// <summary>
        /// Gets the reflected type.
        /// </summary>
        /// <value>The reflected type.</value>
        public virtual Type ReflectedType
        {
            get
            {
                if (_element == null)
                {
                    return null;
                }

                return _element.GetType();
            }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public virtual IEnumerable<PropertyEntry> Properties
        {
            get
            {
                // Entries are in insertion order: the cache mode entry first for a visual tree,
                // then reflected properties in the order reflection returns them.
                return _entries;
            }
        }

        /// <summary>
        /// Inserts the element.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        public virtual void InsertElement(PropertyEntry entry, int index, object newItem)
        {
            // The entries are flat values with no collections, so structural edits are rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="index">The index.</param>
        public virtual void RemoveElement(PropertyEntry entry, int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Replaces the element.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        public virtual void ReplaceElement(PropertyEntry entry, int index, object newItem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="prop">The prop.</param>
        /// <param name="val">The val.</param>
        public virtual void SetPropertyValue(PropertyEntry prop, object val)
        {
            // Entries are matched by reference. An entry that did not come from this item is
            // silently ignored.
            foreach (PropertyValue value in _values)
            {
                if (value.Parent == prop)
                {
                    // The property is looked up on the runtime type by name. SetValue throws
                    // ArgumentException when val is not assignable to the property type.
                    PropertyInfo propertyInfo = _element.GetType().GetProperty(prop.PropertyName);
                    if (propertyInfo != null && value.Parent.CategoryName != "Model")
                    {
                        propertyInfo.SetValue(_element, val, null);
                    }
                    // Returns after the first match even when the write was skipped.
                    return;
                }
            }
        }

        /// <summary>
        /// Gets the available attached properties.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
             Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
             Justification = "TODO")]
        public IEnumerable<PropertyEntry> GetAvailableAttachedProperties()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="prop">The prop.</param>
        /// <returns></returns>
        public virtual PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            // Returns null for an entry that did not come from this item.
            PropertyValue val = null;
            foreach (PropertyValue value in _values)
            {
                if (value.Parent == prop)
                {
                    val = value;
                    break;
                }
            }

            return val;
        }

        /// <summary>
        /// Gets the property edit context.
        /// </summary>
        /// <returns>The edit context for this edit.</returns>
        public IPropertyEditContext GetPropertyEditContext()
        {
            // Each call gets a fresh no-op context, so edits take effect at once with nothing to
            // commit or roll back.
            return new FakePropertyEditContext();
        }

        #endregion

        #region INotifyPropertyChange

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise Event.
        /// </summary>
        /// <param name="e">The event args associated with the property that changed.</param>
        public void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion
    }
}
