/*
 * Lets a property grid expand a reference property only when the property currently holds an
 * object. GetPropertiesSupported reads that value through the context's property descriptor and
 * answers from whether it is null; GetProperties lists the value's own properties, filtered by the
 * given attributes, or an empty collection for null.
 */
namespace NationalInstruments.UI.Converters
{
    using System;
    using System.ComponentModel;

    internal class ExpandableReferenceConverter : ReferenceConverter
    {
        public ExpandableReferenceConverter(Type type)
            : base(type)
        { }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            bool propertiesSupported = false;

            if (context != null &&
                context.Instance != null &&
                context.PropertyDescriptor != null)
            {
                object value = context.PropertyDescriptor.GetValue(context.Instance);

                // is there an instance in the reference prop so we can display sub properties?
                propertiesSupported = value != null;
            }
            else
            {
                // Reached when the context, its instance or its property descriptor is null, since
                // the value cannot be read then, so the base ReferenceConverter decides.
                propertiesSupported = base.GetPropertiesSupported(context);
            }

            return propertiesSupported;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = null;

            if (value == null)
            {
                pdc = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            else
            {
                pdc = TypeDescriptor.GetProperties(value, attributes);
            }

            return pdc;
        }
    }
}
