/*
 * Type converter for NetworkVariableBinding values. It shows a binding as its Name in text. For
 * designer code generation it describes the binding as a call to the parameterless constructor.
 * All other conversions fall through to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using NationalInstruments.NetworkVariable;
using NationalInstruments.NetworkVariable.WindowsForms;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.NetworkVariable.WindowsForms
{
    internal class NetworkVariableBindingConverter : TypeConverter
    {
        public NetworkVariableBindingConverter() {}
        /// <summary>
        /// A null destination type throws instead of being passed to the base class.
        /// </summary>
        public override bool CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            if (destinationType == typeof(System.String) ||
                destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture, 
            object value,
            Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            if (CanConvertTo(context, destinationType))
            {
                if (destinationType == typeof(System.String))
                {
                    // When the value is null or not a binding, control reaches the base conversion
                    // at the end.
                    NetworkVariableBinding binding = value as NetworkVariableBinding;
                    if (binding != null)
                    {
                        return binding.Name;
                    }
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    ConstructorInfo ctor = typeof(NetworkVariableBinding).GetConstructor(Type.EmptyTypes);
                    if (ctor != null)
                    {
                        // isComplete is false, so the serializer writes the binding's properties
                        // after the constructor call instead of treating the constructor call as
                        // the whole description.
                        return new InstanceDescriptor(ctor, null, false);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
