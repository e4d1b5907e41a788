/*
 * Type converter for DataSocketBinding. It turns a binding into its Name for display and into an
 * InstanceDescriptor for designer code generation. Any other target type is passed to the base
 * TypeConverter.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketBindingConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == null)
            {
                // A null destinationType throws here and again in ConvertTo, before the base is
                // ever asked.
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            if ((destinationType == typeof(string)) || (destinationType == typeof(InstanceDescriptor)))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }

            if (CanConvertTo(context, destinationType))
            {
                if (destinationType == typeof(string))
                {
                    // When val is not a DataSocketBinding, control falls through to
                    // base.ConvertTo.
                    DataSocketBinding binding = val as DataSocketBinding;
                    if (binding != null)
                    {
                        return binding.Name;
                    }
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    // Uses the parameterless constructor with no arguments. isComplete false tells
                    // the serializer that the object's properties must also be written out after
                    // construction. val is not inspected on this path.
                    ConstructorInfo ctor = typeof(DataSocketBinding).GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(ctor, null, false);
                }
            }
            return base.ConvertTo(context, culture, val, destinationType);
        }
    }
}
