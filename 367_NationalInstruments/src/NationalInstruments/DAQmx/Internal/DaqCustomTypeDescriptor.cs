/*
 * Exposes a fixed set of property descriptors for an owner object to TypeDescriptor consumers such
 * as property grids, while all other metadata (attributes, class name, converter, editor, events,
 * defaults) is looked up on the owner through TypeDescriptor. The collection given to the
 * constructor is kept by reference and returned as-is.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.Internal
{
    internal class DaqCustomTypeDescriptor : ICustomTypeDescriptor
    {
        private PropertyDescriptorCollection properties;
        private object owner;

        public DaqCustomTypeDescriptor(object owner, PropertyDescriptorCollection properties)
        {
            this.properties = properties;
            this.owner = owner;
        }

        public virtual AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this.owner);
        }

        public virtual string GetClassName()
        {
            return TypeDescriptor.GetClassName(this.owner);
        }

        public virtual string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this.owner);
        }

        public virtual TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this.owner);
        }

        public virtual EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this.owner);
        }

        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this.owner);
        }

        public virtual object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this.owner, editorBaseType);
        }

        public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this.owner, attributes);
        }

        public virtual EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this.owner);
        }

        /// <summary>
        /// Only a missing filter, or a single attribute matching Browsable(true), returns the
        /// stored set; any other filter, such as Browsable(false) or two attributes, returns an
        /// empty collection. A null array throws at attributes.Length.
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (attributes.Length == 0) return this.properties;
            if (attributes.Length == 1 && attributes[0].Match(BrowsableAttribute.Yes)) return this.properties;
            return new PropertyDescriptorCollection(null);
        }

        public virtual PropertyDescriptorCollection GetProperties()
        {
            return this.properties;
        }

        /// <summary>
        /// Returns the owner for every descriptor, so property reads and writes target the owner
        /// rather than this wrapper.
        /// </summary>
        public virtual object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this.owner;
        }
    }
}
