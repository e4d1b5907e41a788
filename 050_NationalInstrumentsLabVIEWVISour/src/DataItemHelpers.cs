using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Contains methods that help external clients deal with DataItems and DataAccessors.
    /// </summary>
    public static class DataItemHelpers
    {
        /// <summary>
        /// Gets the data item with the given name in the VI containing the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name of the data item.</param>
        /// <returns>The data item with the name name in the VI containing this element</returns>
        public static DataItem GetDataItem(this Element element, string name)
        {
            var vi = VirtualInstrument.GetVirtualInstrument(element);
            if (vi != null)
            {
                // Returns null when the element is not in a VI.
                return vi.GetDataItem(name);
            }

            return null;
        }

        /// <summary>
        /// Gets the default pair dataItem for a proxy.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <returns>Returns the data item, or <c>null</c> if the control is not bound.</returns>
        public static DataItem GetDefaultPropertyDataItem(this XamlElement proxy)
        {
            DependencyPropertyInfo defaultDpInfo;
            // Result ignored; if no default property is found, PropertyName stays at its default
            // value.
            TryGetDefaultDependencyProperty(proxy, out defaultDpInfo);
            var p = defaultDpInfo.PropertyName;

            return proxy.GetDataItemForBoundProperty(p);
        }

        /// <summary>
        /// Gets the dataItem bound to the property for a proxy.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Returns the data item, or <c>null</c> if the control is not bound.</returns>
        public static DataItem GetDataItemForBoundProperty(this XamlElement proxy, PropertyIdentifier propertyName)
        {
            var vi = VirtualInstrument.GetVirtualInstrument(proxy);
            if (vi != null)
            {
                // Only the first binding for the property is used.
                var binding = vi.BindingManager.GetBoundProperties(proxy).FirstOrDefault(item => item.Property == propertyName);
                if (binding == null)
                {
                    return null;
                }

                return binding.DataItem;
            }

            return null;
        }

        /// <summary>
        /// Checks a proxy for a good type and if so creates a data item and binds the default property to it
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <returns>The data item if the type was good, or null if not.</returns>
        public static DataItem TryMakeDefaultDataItem(XamlElement proxy)
        {
            // Make a data item with the same name as the element
            var dataItem = new DataItem();
            dataItem.Name = proxy.Name;

            // Update the data item to the default for the control type
            var propertyName = dataItem.UpdateDataItemProperties(proxy);
            // Rejects controls with no bindable default property and controls inside a data
            // template, before the VI is changed.
            if (propertyName == null || proxy.Parent is DataTemplateProxy)
            {
                return null;
            }

            // Add the data item to the vi
            var vi = VirtualInstrument.GetVirtualInstrument(proxy);
            // Throws when the control is not in a VI.
            vi.DataItems.Add(dataItem);

            // Bind the default property to the data item
            proxy.SetBinding(new PropertyIdentifier(propertyName), dataItem);

            // Setup the terminal direction
            var dirProperty = new PropertyIdentifier("ParameterDirection", typeof(NationalInstruments.SourceModel.Designer.DesignerNodeProperties));
            // Direction text is parsed case-insensitively; unparseable text keeps the item's
            // default direction.
            if (proxy.IsValuePropertySet(dirProperty))
            {
                try
                {
                    dataItem.DefaultTerminalDirection =  (Direction)Enum.Parse(typeof(Direction), proxy.GetValueProperty(dirProperty) as string, true);
                }
                catch (ArgumentException)
                {
                }
            }

            return dataItem;
        }

        /// <summary>
        /// Checks to see if the data type is supported by the binding
        /// </summary>
        /// <param name="type">The datatype of representing the object</param>
        /// <returns>true or false</returns>
        public static bool IsTypeSupportedByBinding(IDataType type)
        {
            // Enums are rejected before the primitive check.
            if (type.IsEnum)
            {
                return false;
            }

            if (type.IsPrimitive)
            {
                return true;
            }

            if (type.IsClass)
            {
                // Strings and brushes are accepted before the interface test.
                if (type.IsAssignableFrom(BuiltinDataType.String))
                {
                    return true;
                }

                // The Brush type must be special
                if (type.IsAssignableFrom(BuiltinDataType.FromType(typeof(System.Windows.Media.Brush))))
                {
                    return true;
                }
            }

            var interfaceTypes = new List<Type>();
            // An interface type does not list itself in GetInterfaces, so it is added to the list
            // separately.
            interfaceTypes.AddRange(type.CompiledType.GetInterfaces());
            if (type.IsInterface)
            {
                interfaceTypes.Add(type.CompiledType);
            }

            // For some reason the DoubleCollection doesn't handle the 
            // standard array binding of arrays as expected
            if (interfaceTypes.Contains(typeof(System.Collections.IEnumerable)))
            {
                // Every enumerable type is accepted except DoubleCollection.
                if (type == BuiltinDataType.FromType(typeof(System.Windows.Media.DoubleCollection)))
                {
                    return false;
                }
                return true;
            }

            // Arrays are checked by their element type, recursively.
            return (type.IsArray && IsTypeSupportedByBinding(type.GetElementType()));
        }

        /// <summary>
        /// Determines the default property for a binding control
        /// </summary>
        /// <param name="proxy">The proxy element to investigate</param>
        /// <param name="info">The string name of the default property</param>
        /// <returns>Whether or not the default property good</returns>
        public static bool TryGetDefaultDependencyProperty(this XamlElement proxy, out DependencyPropertyInfo info)
        {
            // Initialize result to null in case we are unsuccessfull
            info = default(DependencyPropertyInfo);

            // Get a control instance from the proxy type
            var elementType = proxy.ReflectedType;

            // Check if the proxy can provide a default property
            var behavior = proxy as NationalInstruments.LabVIEW.Editor.Interfaces.IProvidePropertyBindingBehavior;
            if (behavior != null)
            {
                var t = behavior.CreateModerator();
                if (t != null)
                {
                    var s = t.GetDefaultProperty();
                    if (s != null)
                    {
                        // A null default property falls through to the attribute search; an empty
                        // one means the control opts out of binding.
                        if (string.IsNullOrEmpty(s))
                        {
                            return false;
                        }
                        else
                        {
                            info.PropertyName = new PropertyIdentifier(s);
                        }
                    }
                }
            }

            // If not get the preferred one from the custom attribute
            if (info.PropertyName == null)
            {
                // The attribute's property is used only if it is public, writable and of a
                // bindable type.
                var properties = elementType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                var bindableProperties = properties.Where(p =>
                    IsTypeSupportedByBinding(BuiltinDataType.FromType(p.PropertyType)) &&
                    p.CanWrite);

                var attrs = elementType.GetCustomAttributes(typeof(System.ComponentModel.DefaultPropertyAttribute), true);
                if (attrs.Length > 0)
                {
                    System.ComponentModel.DefaultPropertyAttribute defaultProperty = (System.ComponentModel.DefaultPropertyAttribute)attrs[0];
                    if (bindableProperties.Any(p => p.Name.Equals(defaultProperty.Name)))
                    {
                        info.PropertyName = new PropertyIdentifier(defaultProperty.Name);
                    }
                }
            }

            // Try to return the DPInfo object
            if (info.PropertyName != null)
            {
                // Succeeds only if the chosen property is backed by a DependencyProperty.
                var dependencyProperty = info.PropertyName.GetPropertyObject(elementType, true) as DependencyProperty;
                if (dependencyProperty != null)
                {
                    info.PropertyType = proxy.GetPropertyType(info.PropertyName);
                    return true;
                }
            }

            return false;
        }
    }
}
