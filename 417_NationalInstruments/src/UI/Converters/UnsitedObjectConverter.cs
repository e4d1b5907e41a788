/*
 * Exposes an object's properties as wrappers around the descriptors the base converter returns.
 * Every wrapper forwards reads, writes, editors, serialization checks and value-changed handlers
 * to the descriptor it wraps. ResetValue is the one member that adds behaviour: it brackets the
 * reset with change notifications from the designer's IComponentChangeService. That service comes
 * from the component's own site, or from UnsitedObjectProvider when the component has none.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts properties of sub-objects for virtual proxies to and from strings.
    /// </summary>
    internal class UnsitedObjectConverter : UneditableExpandableObjectConverter
    {
        #region Public methods

        /// <summary>
        /// Returns the properties for this object.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // A null collection from the base converter is returned unchanged, with no wrapping.
            PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
            if (properties != null)
            {
                // wrap property descriptors, which will call functions in this class.
                PropertyDescriptor sourceProperty;
                // The wrapper array has the same size and order as the source collection, so index
                // N wraps property N.
                PropertyDescriptor[] propertyDescriptors = new PropertyDescriptor[properties.Count];
                for (int index = 0; index < properties.Count; index++)
                {
                    sourceProperty = properties[index];
                    propertyDescriptors[index] = new UnsitedObjectPropertyDescriptor(sourceProperty);
                }

                // The wrapped descriptors replace the original collection, so callers only ever
                // see UnsitedObjectPropertyDescriptor instances.
                properties = new PropertyDescriptorCollection(propertyDescriptors);
            }

            return properties;
        }
        
        #endregion

        #region UnsitedObjectPropertyDescriptor Class

        /// <summary>
        /// Wrapper around property descriptor for common code
        /// </summary>
        private class UnsitedObjectPropertyDescriptor : PropertyDescriptor
        {
            #region Internal constructors

            /// <summary>
            /// Passing the wrapped descriptor to the PropertyDescriptor base constructor copies its
            /// name and attributes, so the wrapper presents itself as the same property.
            /// </summary>
            public UnsitedObjectPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
                : base(basePropertyDescriptor)
            {
                m_basePropertyDescriptor = basePropertyDescriptor;
            }

            #endregion

            #region PropertyDescriptor overrides

            public override Type ComponentType
            {
                get
                {
                    return m_basePropertyDescriptor.ComponentType;
                }
            }

            public override bool IsReadOnly
            {
                get
                {
                    return m_basePropertyDescriptor.IsReadOnly;
                }
            }

            public override Type PropertyType
            {
                get
                {
                    return m_basePropertyDescriptor.PropertyType;
                }
            }

            public override object GetEditor(Type editorBaseType)
            {
                return m_basePropertyDescriptor.GetEditor(editorBaseType);
            }

            public override bool CanResetValue(object component)
            {
                return m_basePropertyDescriptor.CanResetValue(component);
            }

            /// <summary>
            /// The order is changing notification, then reset, then changed notification, which
            /// matches what IComponentChangeService expects around a change.
            /// </summary>
            public override void ResetValue(object component)
            {
                ISite componentSite = GetComponentSite(component);
                // The value is read before the reset so it can be reported as the old value in
                // OnComponentChanged.
                object oldValue = this.GetValue(component);

                IComponentChangeService changeService;
                // With no site from either source, the reset still happens but no notifications
                // are raised.
                if (componentSite != null)
                {
                    changeService = componentSite.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    if (changeService != null)
                    {
                        changeService.OnComponentChanging(component, this);
                    }
                }

                m_basePropertyDescriptor.ResetValue(component);

                object newValue = this.GetValue(component);

                // The old and new values are compared as object references, so OnComponentChanged
                // is raised only when GetValue returns a different reference after the reset.
                if (componentSite != null && oldValue != newValue)
                {
                    changeService = componentSite.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    if (changeService != null)
                    {
                        changeService.OnComponentChanged(component, this,
                            oldValue, newValue);
                    }
                }
            }

            public override bool ShouldSerializeValue(object component)
            {
                return m_basePropertyDescriptor.ShouldSerializeValue(component);
            }

            public override object GetValue(object component)
            {
                return m_basePropertyDescriptor.GetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                m_basePropertyDescriptor.SetValue(component, value);
            }

            public override void AddValueChanged(object component, EventHandler handler)
            {
                m_basePropertyDescriptor.AddValueChanged(component, handler);
            }

            public override void RemoveValueChanged(object component, EventHandler handler)
            {
                m_basePropertyDescriptor.RemoveValueChanged(component, handler);
            }
            #endregion

            /// <summary>
            /// MemberDescriptor.GetSite is tried first and gives the site of a component that has
            /// one. Only when that is null is UnsitedObjectProvider asked, and the result may still
            /// be null.
            /// </summary>
            private static ISite GetComponentSite(object component)
            {
                ISite componentSite = GetSite(component);
                if (componentSite == null)
                {
                    componentSite = NationalInstruments.Restricted.UnsitedObjectProvider.GetSite(component);
                }
                return componentSite;
            }
            
            #region Private instance variables
            
            /// <summary>
            /// Set once in the constructor; every override delegates to this descriptor.
            /// </summary>
            private PropertyDescriptor m_basePropertyDescriptor;

			#endregion
        }

		#endregion
	}
}
