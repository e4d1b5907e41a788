/*
 * Pairs a property descriptor with the object it applies to, so a single list can hold properties
 * drawn from different targets. Both members can still be set after construction, and neither is
 * checked for null.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
    internal sealed class PropertyDescriptorTargetAggregate
    {
        private PropertyDescriptor _propertyDescriptor;
        private object _targetObject;

        public PropertyDescriptorTargetAggregate(PropertyDescriptor descriptor, object target)
        {
            _propertyDescriptor = descriptor;
            _targetObject = target;
        }

        public PropertyDescriptor Descriptor
        {
            get
            { return _propertyDescriptor; }
            set
            { _propertyDescriptor = value; }
        }

        public object Target
        {
            get
            { return _targetObject; }
            set
            { _targetObject = value; }
        }
    }
}
